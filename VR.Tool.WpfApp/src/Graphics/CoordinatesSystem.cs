/*
 * Sets up a WPF 3D scene on a Viewport3D. A perspective camera orbits around the point (-2,-2,-2),
 * where a large gray inertial axis stands. A smaller colored object axis sits at the origin, and
 * ten translucent discs are layered near the inertial origin. The lights and both axes share
 * MainModel3Dgroup inside a single ModelVisual3D, while each disc gets its own visual.
 * rotateObject applies a quaternion rotation to the object axis only, leaving the inertial axis
 * and discs fixed.
 */
using System.ComponentModel;
using System.Reflection.Metadata;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.Graphics;

[InfinitusToolAttribute(Description = "Taken from inifnitus tool and slightly refactored for current conventions.")]
public class CoordinatesSystem
{
    private  Axis? objectAxis;
    /// <summary>
    /// Serves as the inertial axis origin, the camera's orbit centre and the disc centres.
    /// </summary>
    private const int inertialAxisOrigin = -2;
    private Model3DGroup MainModel3Dgroup = new Model3DGroup();
    private  PerspectiveCamera TheCamera;
    /// <summary>
    /// The camera's orbit is given in spherical terms, all in radians: CameraPhi is elevation,
    /// CameraTheta is azimuth and CameraR is distance. PositionCamera turns them into a position.
    /// </summary>
    private double CameraPhi = 0.5235987755982988;
    private double CameraTheta = 1.0471975511965976;
    private double CameraR = 13;
    private const double CameraDPhi = 0.1;
    private const double CameraDTheta = 0.1;
    private const double CameraDR = 0.1;
    public CoordinatesSystem(Viewport3D MainViewport)
    {
        TheCamera = new PerspectiveCamera();
        TheCamera.FieldOfView = 45;
        MainViewport.Camera = TheCamera;
        // Must follow the camera's creation, since PositionCamera writes to TheCamera.
        PositionCamera();
        DefineLights();
        DefineModel(MainModel3Dgroup);
        var visual3D = new ModelVisual3D { Content = MainModel3Dgroup };
        MainViewport.Children.Add(visual3D);
        var converter = new BrushConverter();
        Brush planeColor = (Brush) converter.ConvertFrom("#1A1D20");
        // For i from 0 to 9, the radius (i+1)/3*1.5 grows from 0.5 to 5.0, while the opacity
        // (100-(i+2)*8)/100 falls from 0.84 to 0.12. Each disc centre is also shifted by -i/100 on
        // every axis.
        for (int i = 0; i < 10; i++)
        {
            var plane = GetCircleModel((i+1)/3d*1.5, new Vector3D(0.7,0.5,1.3), 
                new Point3D(inertialAxisOrigin-i/100d, inertialAxisOrigin-i/100d, inertialAxisOrigin-i/100d), 50);
            // Cloning gives each disc its own brush, so setting Opacity changes only that disc.
            var colorWithOpacity = planeColor.Clone();
            colorWithOpacity.Opacity = (100 - (i+2)*8) / 100d;
            plane.Material = new DiffuseMaterial(colorWithOpacity);
            var visual3D2 = new ModelVisual3D() {Content = plane};
            MainViewport.Children.Add(visual3D2);
        }
        
    }

    private void DefineLights()
    {
        // Add lights just to see things.
        var ambient_light = new AmbientLight(Colors.Gray);
        var directional_light = new DirectionalLight(
            Colors.Gray, new Vector3D(-1, -3, -2));
        MainModel3Dgroup.Children.Add(ambient_light);
        MainModel3Dgroup.Children.Add(directional_light);
    }

    private void DefineModel(Model3DGroup model_group)
    {
        var inertialAxis = new Axis(model_group, inertialAxisOrigin, 4);
        // The object axis is kept in a field so rotateObject can reach its models; the inertial
        // axis is only added to the group.
        objectAxis = new Axis(model_group, 0, 1.5, 0.3, defaultColor: false);
    }
    
    /// <summary>
    /// Builds a disc as a triangle fan in the XZ plane, with vertex 0 at the centre and rim
    /// vertices 1 to resolution. It then rotates the +Y axis onto the normal and moves the disc to
    /// the centre point. With resolution 50 this gives 51 positions and 150 indices.
    /// </summary>
    GeometryModel3D GetCircleModel(double radius, Vector3D normal, Point3D center, int resolution)
    {
        GeometryModel3D model = new GeometryModel3D();
        MeshGeometry3D mesh = new MeshGeometry3D();
        
        var centerIDx = 0;
        mesh.Positions.Add(new Point3D(0, 0, 0));
        
        double step = 2.0 * Math.PI / resolution;
        for (int k = 0; k < resolution; k++)
        {
            mesh.Positions.Add(new Point3D(radius * Math.Cos(step * k), 0 , -radius * Math.Sin(step * k)));
        }
        for (int i = 0; i < resolution; i++)
        {
            int first = centerIDx;
            int second = i+1;
            // The last triangle wraps back to rim vertex 1 to close the fan.
            int third = i < resolution - 1 ? i + 2 : 1;
            mesh.TriangleIndices.Add(first);
            mesh.TriangleIndices.Add(second);
            mesh.TriangleIndices.Add(third);
        }
        model.Geometry = mesh;

        var transformGroup = new Transform3DGroup();
        Vector3D v1 = new Vector3D(0, 1, 0);
        // normal is a struct passed by value, so normalizing it does not change the caller's
        // vector.
        normal.Normalize();
        Vector3D axis = Vector3D.CrossProduct(v1, normal);
        double angle = Vector3D.AngleBetween(v1, normal);
        
        // Rotation comes before translation so the disc turns about its own centre; the reverse
        // order would swing the centre as well.
        transformGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(axis, angle)));
        transformGroup.Children.Add(new TranslateTransform3D(new Vector3D(center.X, center.Y, center.Z)));
        model.Transform = transformGroup;
        return model;
    }

    /// <summary>
    /// The elevation part R*sin(phi) becomes the height on WPF's Y axis, and the horizontal radius
    /// R*cos(phi) is split into X and Z by theta. Negating the offset makes the camera look
    /// straight at the inertial origin.
    /// </summary>
    public void PositionCamera()
    {
        // Calculate the camera's position in Cartesian coordinates.
        double cameraZ = CameraR * Math.Sin(CameraPhi);
        double tmp = CameraR * Math.Cos(CameraPhi);
        double cameraX = tmp * Math.Cos(CameraTheta);
        double cameraY = tmp * Math.Sin(CameraTheta);
        TheCamera.Position = new Point3D(inertialAxisOrigin + cameraX, inertialAxisOrigin + cameraZ, inertialAxisOrigin + cameraY);
        TheCamera.LookDirection = new Vector3D(-cameraX, -cameraZ, -cameraY);
        TheCamera.UpDirection = new Vector3D(0, 1, 0);
    }

    /// <summary>
    /// The quaternion is built as (-x, z, y, w): the input's y and z are swapped and x is negated.
    /// One transform instance is shared by all six object-axis models, and it replaces any
    /// transform set before. The ! operator depends on DefineModel having run in the constructor.
    /// </summary>
    public void rotateObject(double x, double y, double z, double w)
    {
        Quaternion q3 = new Quaternion(-x, z, y, w);
        QuaternionRotation3D r3 = new QuaternionRotation3D(q3);
        Transform3D t3 = new RotateTransform3D(r3);
        foreach( var geometryModel3d in this.objectAxis!.getAllAxisAndArrows())
        {
            geometryModel3d.Transform =  t3;
        }
    }
}
