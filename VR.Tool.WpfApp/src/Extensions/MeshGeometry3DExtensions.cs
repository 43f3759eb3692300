using System.Windows.Media.Media3D;

namespace VR.Tool.WpfApp.Extensions;

/// <summary>
/// Adds axis shafts and arrowheads to a mesh as flat-shaded triangles.
/// </summary>
public static class MeshGeometry3DExtensions
{
    private const double ShaftThickness = 0.05;

    /// <summary>
    /// An axis of the default thickness with an arrowhead of arrowheadLength at end. axis only
    /// names the axis drawn ('x', 'y' or 'z'); the geometry does not depend on it.
    /// </summary>
    public static void AddArrow(this MeshGeometry3D mesh, Point3D start, Point3D end, Vector3D up, double arrowheadLength,
        char axis)
    {
        mesh.AddAxis(start, end, up, arrowheadLength, 1);
    }

    /// <summary>
    /// A square shaft from start to end, thicknessScale times the default thickness, whose faces are
    /// turned by up (any vector not parallel to the shaft), and, when arrowheadLength is above 0, a
    /// four-sided arrowhead whose tip is end.
    /// </summary>
    public static void AddAxis(this MeshGeometry3D mesh, Point3D start, Point3D end, Vector3D up, double arrowheadLength,
        double thicknessScale)
    {
        var direction = end - start;
        var across = Vector3D.CrossProduct(direction, up);
        var upward = Vector3D.CrossProduct(across, direction);
        direction.Normalize();
        across.Normalize();
        upward.Normalize();

        var halfThickness = ShaftThickness * thicknessScale / 2;
        AddPrism(mesh, start, end, upward * halfThickness, across * halfThickness);

        if (arrowheadLength > 0)
        {
            AddPyramid(mesh, end - direction * arrowheadLength, end, upward * arrowheadLength / 3,
                across * arrowheadLength / 3);
        }
    }

    /// <summary>
    /// The four sides around an axis along u × v, each as its outward vector and the vector across it, so
    /// that across × axis = outward and the corners below run counter-clockwise seen from outside.
    /// </summary>
    private static (Vector3D Outward, Vector3D Across)[] Sides(Vector3D u, Vector3D v) => [(u, v), (v, -u), (-u, -v), (-v, u)];

    private static void AddPrism(MeshGeometry3D mesh, Point3D start, Point3D end, Vector3D u, Vector3D v)
    {
        foreach (var (outward, across) in Sides(u, v))
        {
            AddPolygon(mesh, start + outward - across, start + outward + across, end + outward + across, end + outward - across);
        }

        AddPolygon(mesh, end - u - v, end + u - v, end + u + v, end - u + v);
        AddPolygon(mesh, start - u - v, start - u + v, start + u + v, start + u - v);
    }

    private static void AddPyramid(MeshGeometry3D mesh, Point3D baseCenter, Point3D tip, Vector3D u, Vector3D v)
    {
        foreach (var (outward, across) in Sides(u, v))
        {
            AddPolygon(mesh, baseCenter + outward - across, baseCenter + outward + across, tip);
        }

        AddPolygon(mesh, baseCenter - u - v, baseCenter - u + v, baseCenter + u + v, baseCenter + u - v);
    }

    /// <summary>
    /// A convex polygon as a fan of triangles; corners given counter-clockwise face the viewer.
    /// </summary>
    private static void AddPolygon(MeshGeometry3D mesh, params Point3D[] corners)
    {
        var first = mesh.Positions.Count;
        foreach (var corner in corners)
        {
            mesh.Positions.Add(corner);
        }

        for (var i = 1; i < corners.Length - 1; i++)
        {
            mesh.TriangleIndices.Add(first);
            mesh.TriangleIndices.Add(first + i);
            mesh.TriangleIndices.Add(first + i + 1);
        }
    }
}
