using System;

namespace ESMConfigurator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
