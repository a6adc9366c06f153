namespace SmartGadget
{
    public class Smart
    {
        private int current;

        public string Attribute;
        public int Worst;
        public int Threshold;
        public int Data;
        public bool IsOK = true;
        public bool HasData;

        public Smart(string attribute)
        {
            Attribute = attribute;
        }

        // A SMART record of the drive sets Current: from then on the attribute has data.
        public int Current
        {
            get { return current; }
            set { current = value; HasData = true; }
        }
    }
}
