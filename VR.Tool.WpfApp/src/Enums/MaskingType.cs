/*
 * Masking modes, from overlay and background to mesh, chroma key and combinations of these.
 */
namespace VR.Tool.WpfApp.Enums;

public enum MaskingType
{
	Overlay = 0,
	Background = 1,
	Mesh3D = 2,
	ChromaKey = 3,
	Mesh3DAndChromaKey = 4,
	Cinema = 5,
	CustomTexture = 6,
	CombinedAnd = 7,
	CombinedXor = 8,
}
