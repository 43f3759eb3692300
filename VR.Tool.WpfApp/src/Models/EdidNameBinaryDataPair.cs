/*
 * Immutable pairing of a name with a byte array. ToString returns the name, so any list showing
 * the object displays that name.
 */
namespace VR.Tool.WpfApp.Models
{
    public class EdidNameBinaryDataPair
    {
        public EdidNameBinaryDataPair(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; }
        public byte[] Data { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
