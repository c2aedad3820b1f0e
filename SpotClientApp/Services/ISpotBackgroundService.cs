/*
 * Adds Start, which takes another ISpotService to start with, to the full spot service contract.
 */
using SpotClientApp.ViewModels;
using System.Threading.Tasks;
using System.ComponentModel;

namespace SpotClientApp.Services
{
    public interface ISpotBackgroundService : ISpotService, INotifyPropertyChanged
    {
        Task Start(ISpotService spotService);
    }
}
