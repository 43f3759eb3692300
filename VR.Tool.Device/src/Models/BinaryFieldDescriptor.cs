/*
 * Describes one fixed-size field inside a byte buffer by its starting byte offset and its length
 * in bytes.
 */
namespace VR.Tool.Device.Models;

public record BinaryFieldDescriptor(int Offset, int Length);
