namespace ESMConfigurator
{
    partial class ByteParameter : ParameterBase
    {
        private byte value;
        private byte defaultValue;
        public override bool Validate(string text)    { return true; }
        public override string Serialize()    { return null; }
        public override bool TryAssign(string text)    { return true; }
        public byte Value { get { return 0; } set { } }
    }
}
