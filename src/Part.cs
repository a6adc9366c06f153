/*
 * One partition of a drive; HddState shows Size and Free as bytes.
 */
namespace SmartGadget
{
    public class Part
    {
        public string Name;
        public string Type;
        public ulong Size;
        public ulong Free;
        public bool IsBoot;
    }
}
