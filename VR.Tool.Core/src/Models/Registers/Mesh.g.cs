using Selvelix.Common;

namespace VR.Tool.Core.Models.Registers
{
    internal class Mesh : IMesh
    {
        public Mesh(IRegisterFactory registerFactory, IMeshFill fill)
        {
            FilePath = registerFactory.CreateNullableString("/Mr/chromaKey/mesh/file");
            TrackerSerialNumber = registerFactory.CreateString("/Mr/chromaKey/mesh/tracking/trackerSerialNumber");
            TrackingEnabled = registerFactory.CreateBool("/Mr/chromaKey/mesh/tracking/enabled");
            Reproject = registerFactory.CreateBool("/Mr/chromaKey/mesh/reproject");
            Fill = fill;
            XOffset = registerFactory.CreateDouble("/Mr/chromaKey/mesh/translateX", 3);
            YOffset = registerFactory.CreateDouble("/Mr/chromaKey/mesh/translateY", 3);
            ZOffset = registerFactory.CreateDouble("/Mr/chromaKey/mesh/translateZ", 3);
            XRotation = registerFactory.CreateDouble("/Mr/chromaKey/mesh/rotateX", 1);
            YRotation = registerFactory.CreateDouble("/Mr/chromaKey/mesh/rotateY", 1);
            ZRotation = registerFactory.CreateDouble("/Mr/chromaKey/mesh/rotateZ", 1);
            XScale = registerFactory.CreateDouble("/Mr/chromaKey/mesh/scaleX", 2);
            YScale = registerFactory.CreateDouble("/Mr/chromaKey/mesh/scaleY", 2);
            ZScale = registerFactory.CreateDouble("/Mr/chromaKey/mesh/scaleZ", 2);
        }

        public NullableStringRegister FilePath { get; }
        public StringRegister TrackerSerialNumber { get; }
        public BoolRegister TrackingEnabled { get; }
        public BoolRegister Reproject { get; }
        public IMeshFill Fill { get; }
        public IDoubleRegister XOffset { get; }
        public IDoubleRegister YOffset { get; }
        public IDoubleRegister ZOffset { get; }
        public IDoubleRegister XRotation { get; }
        public IDoubleRegister YRotation { get; }
        public IDoubleRegister ZRotation { get; }
        public IDoubleRegister XScale { get; }
        public IDoubleRegister YScale { get; }
        public IDoubleRegister ZScale { get; }
    }
}
