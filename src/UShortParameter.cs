namespace ESMConfigurator
{
    partial class UShortParameter : ParameterBase
    {
        private ushort value;
        private ushort defaultValue;
        public override bool Validate(string text)    { return true; }
        public override string Serialize()    { return null; }
        public override bool TryAssign(string text)    { return true; }
        public ushort Value { get { return 0; } set { } }
    }
}
