namespace ESMConfigurator
{
    partial class BoolParameter : ParameterBase
    {
        private bool value;
        private bool defaultValue;
        public override bool Validate(string text)    { return true; }
        public override string Serialize()    { return null; }
        public override bool TryAssign(string text)    { return true; }
        public bool Enabled { get { return true; } set { } }
    }
}
