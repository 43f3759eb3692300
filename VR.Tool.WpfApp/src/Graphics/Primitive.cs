/*
 * Abstract base that gives each derived shape an empty MeshGeometry3D, which only subclasses can
 * replace.
 */
using System.Windows.Media.Media3D;
using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.Graphics;

[InfinitusToolAttribute(Description = "Taken from inifnitus tool and slightly refactored for current conventions.")]
public abstract class Primitive
{
  public Primitive ()
  {
    this.Mesh = new MeshGeometry3D ();
  }

  public MeshGeometry3D Mesh { get; protected set; }
}
