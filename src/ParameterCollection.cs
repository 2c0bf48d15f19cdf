namespace ESMConfigurator
{
    /// <summary>
    /// Holds the device's parameters as ParameterBase objects, so each entry can be looked up by
    /// name and written out as text.
    /// </summary>
    class ParameterCollection
    {
        private ParameterBase[] parameters;

        public ParameterCollection()
        { }

        public ParameterBase FindParameter(string name)
        { return null; }

        public void RemoveParameter(string name)
        { }

        public string ToText()
        { return null; }

    }

}
