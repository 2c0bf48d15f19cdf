namespace ESMConfigurator
{
    partial class StringParameter : ParameterBase
    {
        private string value;
        private string defaultValue;
        private int maxLength;
        public override bool Validate(string text)    { return true; }
        public override string Serialize()    { return null; }
        public override bool TryAssign(string text)    { return true; }
        public string Value { get { return null; } set { } }
    }
}
