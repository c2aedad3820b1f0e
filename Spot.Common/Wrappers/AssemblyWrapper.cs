/*
 * Exposes the executing assembly's file location behind IAssemblyWrapper so callers can substitute
 * it.
 */
using System.Reflection;

namespace Spot.Common.Wrappers
{
    public class AssemblyWrapper : IAssemblyWrapper
    {
        public string ExecutingAssemblyLocation => Assembly.GetExecutingAssembly().Location;
    }
}
