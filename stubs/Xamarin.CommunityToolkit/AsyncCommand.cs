// Stand-in for Xamarin.CommunityToolkit's asynchronous commands (the package is not served here):
// Execute runs the task, CanExecute asks the predicate given at construction.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
    }

    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);
    }

    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        readonly Func<T, Task> execute;
        readonly Func<object, bool> canExecute;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

        public Task ExecuteAsync(T parameter) => execute(parameter);

        // ICommand.Execute cannot be awaited: a fault surfaces on the main loop as an unhandled exception.
        public async void Execute(object parameter) => await ExecuteAsync(parameter is T value ? value : default);
    }

    public class AsyncCommand : AsyncCommand<object>, IAsyncCommand
    {
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }

        public Task ExecuteAsync() => ExecuteAsync(null);
    }
}
