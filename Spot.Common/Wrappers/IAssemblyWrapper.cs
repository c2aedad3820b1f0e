/*
 * Declares a read-only string property for the executing assembly's location.
 */
namespace Spot.Common.Wrappers
{
    public interface IAssemblyWrapper
    {
        string ExecutingAssemblyLocation { get; }
    }
}
