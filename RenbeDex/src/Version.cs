/*
 * Version parts kept as string constants, here 4.8.1 with build 27.
 */
namespace RenbeDex
{
    class Version
    {
        public const string Major       = "4";
        public const string Minor       = "8";
        public const string Bugfix      = "1";
        public const string BuildNumber = "27";        
    }
}
