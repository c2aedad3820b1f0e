// Stand-in for Rg.Plugins.Popup's navigation (the package is not served here): a stack of popups over
// the application's main page. A pushed popup joins the application, so its resources resolve, and
// appears; a removed one disappears and leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
        Task PopAllAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Contracts;

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack
            {
                get { lock (stack) return stack.ToList(); }
            }

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                lock (stack)
                    stack.Add(page);
                page.Parent = Application.Current;
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true)
            {
                lock (stack)
                {
                    if (!stack.Remove(page))
                        throw new InvalidOperationException("The popup is not shown");
                }
                page.SendDisappearing();
                page.Parent = null;
                return Task.CompletedTask;
            }

            public async Task PopAllAsync(bool animate = true)
            {
                foreach (var page in Enumerable.Reverse(PopupStack))
                    await RemovePageAsync(page, animate);
            }
        }
    }
}

namespace Rg.Plugins.Popup
{
    using Rg.Plugins.Popup.Services;

    public static class Popup
    {
        // Nothing to set up: popups are shown over the application's main page, not in a native window.
        public static void Init(Android.Content.Context context)
        {
        }

        /// <summary>
        /// Back goes to the top popup: unless the popup handles it itself, it is removed. With no
        /// popup shown, the callback gets it.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            if (!top.SendBackButtonPressed())
                PopupNavigation.Instance.RemovePageAsync(top);
            return true;
        }
    }
}
