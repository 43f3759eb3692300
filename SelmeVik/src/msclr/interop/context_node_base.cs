/*
 * Empty base class shared by the marshaling helpers, plus a static flag initialized to true.
 */
namespace msclr.interop
{
    internal class context_node_base
    {
        // Fields
        public static bool _Needs_Context = true;

        // Methods
        public context_node_base()
        {
        }
    }
}
