namespace RegisterMx.Example
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Does a host program's part: asks the licence check about itself, or about each assembly given.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("RegisterMx.Example: " + Register.RegisterControl());
                return;
            }

            foreach (var path in args)
            {
                var assembly = Assembly.LoadFrom(path);
                Console.WriteLine(path + ": " + Register.RegisterControl(assembly));
            }
        }
    }
}
