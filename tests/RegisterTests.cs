namespace RegisterMx.Tests
{
    using System.Reflection;
    using System.Reflection.Emit;
    using Xunit;

    public class RegisterTests
    {
        [Fact]
        public void RegisterControlRefusesTheCallingAssembly()
        {
            // The test assembly's company and product are not the licensed ones.
            Assert.False(Register.RegisterControl());
        }

        [Fact]
        public void RegisterControlGivesFalseForAnAssemblyWithoutCompanyOrProduct()
        {
            // Built in memory with no attributes applied, so the company and product lookups find
            // nothing to match.
            var assembly = AssemblyBuilder.DefineDynamicAssembly(
                new AssemblyName("NoAttributes"), AssemblyBuilderAccess.Run);

            Assert.False(Register.RegisterControl(assembly));
        }
    }
}
