namespace ESMConfigurator
{
    partial class ShortParameter : ParameterBase
    {
        private short value;
        private short defaultValue;
        public override bool Validate(string text)    { return true; }
        public override string Serialize()    { return null; }
        public override bool TryAssign(string text)    { return true; }
        public short Value { get { return 0; } set { } }
    }
}
