/*
 * Builds a coordinate-axis gizmo of six models, one shaft and one arrow for each of +X, +Y and +Z,
 * all starting at the point whose three coordinates equal axisOrigin. Each model is added to the
 * caller's Model3DGroup. The mesh shapes come from the AddArrow and AddAxis extensions on
 * MeshGeometry3D. Each model is gray when defaultColor is true, and otherwise lime for X, red for
 * Y and blue-violet for Z. The six models are also kept in one array, so a caller can later give
 * them all the same transform, as CoordinatesSystem.rotateObject does.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using VR.Tool.Common.Attributes;
using VR.Tool.WpfApp.Extensions;

namespace VR.Tool.WpfApp.Graphics;

[InfinitusToolAttribute(Description = "Taken from inifnitus tool and slightly refactored for current conventions.")]
public class Axis : Primitive
{
    private GeometryModel3D _xArrow;
    private GeometryModel3D _yArrow;
    private GeometryModel3D ZArrow;
    private GeometryModel3D XAxis;
    private GeometryModel3D YAxis;
    private GeometryModel3D ZAxis;
    /// <summary>
    /// Holds the models in the order X shaft, X arrow, Y shaft, Y arrow, Z shaft, Z arrow.
    /// </summary>
    public GeometryModel3D[] _compactAxis;

    /// <summary>
    /// The integer axisOrigin is used for all three coordinates of the start point. Each call adds
    /// six more children to model_group, so building twice on one group draws the gizmo twice.
    /// </summary>
    public Axis(Model3DGroup model_group, int axisOrigin, double axis_length = 4, double arrowhead_length = 0,
        bool defaultColor = true)
    {
        var point = new Point3D(axisOrigin, axisOrigin, axisOrigin);
        var meshGeometry3D = new MeshGeometry3D();
        // The shaft and arrow meshes for each axis share the same start and end points. They
        // differ only in the extension used, the vector argument and the arrowhead length.
        meshGeometry3D.AddArrow(
            point,
            new Point3D(axisOrigin + axis_length, axisOrigin, axisOrigin),
            new Vector3D(1, 0, Math.Sin(25)), arrowhead_length, 'x');
        var material = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.Lime);
        _xArrow = new GeometryModel3D(meshGeometry3D, material);
        var mesh2 = new MeshGeometry3D();
        mesh2.AddArrow(point,
            new Point3D(axisOrigin, axisOrigin + axis_length, axisOrigin),
            new Vector3D(-Math.Sin(10), 0, 1), arrowhead_length, 'y');
        var material2 = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.Red);
        _yArrow = new GeometryModel3D(mesh2, material2);
        var mesh3 = new MeshGeometry3D();
        mesh3.AddArrow(point,
            new Point3D(axisOrigin, axisOrigin, axisOrigin + axis_length),
            new Vector3D(1, Math.Sin(45), 1), arrowhead_length, 'z');
        var material3 = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.BlueViolet);
        ZArrow = new GeometryModel3D(mesh3, material3);

        var mesh4 = new MeshGeometry3D();
        mesh4.AddAxis(point, new Point3D(axisOrigin + axis_length, axisOrigin, axisOrigin),
            new Vector3D(axisOrigin, 1, axisOrigin), 0,
            1);
        var material4 = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.Lime);
        XAxis = new GeometryModel3D(mesh4, material4);
        var mesh5 = new MeshGeometry3D();
        mesh5.AddAxis(point, new Point3D(axisOrigin, axisOrigin + axis_length, axisOrigin),
            new Vector3D(1, axisOrigin, axisOrigin), 0,
            1);
        var material5 = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.Red);
        YAxis = new GeometryModel3D(mesh5, material5);
        var mesh6 = new MeshGeometry3D();
        mesh6.AddAxis(point, new Point3D(axisOrigin, axisOrigin, axisOrigin + axis_length),
            new Vector3D(axisOrigin, 1, axisOrigin), 0,
            1);
        var material6 = new DiffuseMaterial(defaultColor ? Brushes.Gray : Brushes.BlueViolet);
        ZAxis = new GeometryModel3D(mesh6, material6);
        // These adds are what make the models visible; the array below only keeps references for
        // later transforms.
        model_group.Children.Add(_xArrow);
        model_group.Children.Add(_yArrow);
        model_group.Children.Add(ZArrow);
        model_group.Children.Add(XAxis);
        model_group.Children.Add(YAxis);
        model_group.Children.Add(ZAxis);
        _compactAxis = [XAxis, _xArrow, YAxis, _yArrow, ZAxis, ZArrow];
    }

    /// <summary>
    /// Returns the stored array itself rather than a copy, so changes to its elements affect the
    /// gizmo's own list.
    /// </summary>
    public GeometryModel3D[] getAllAxisAndArrows()
    {
        return _compactAxis;
    }
}
