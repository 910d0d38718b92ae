/*
 * Checks ShellViewModel's back/forward history using a stub screen whose CanClose answer can be
 * set. Activating an item pushes it onto the history and drops any forward entries; navigating
 * back or forward moves through that history only if the current screen agrees to close.
 */
using Xunit;
using Zalvodor.Framework;
using Zalvodor.ViewModels;

namespace Zalvodor.Tests
{
    public class ShellNavigationTests
    {
        /// <summary>
        /// Only Closable and IsActive carry state; the shell sets IsActive, and the other members
        /// do nothing.
        /// </summary>
        private class Screen : IScreen
        {
            public bool Closable = true;
            public bool IsActive { get; set; }
            public void Activate() { }
            public bool CanClose() { return Closable; }
            public void TryClose() { }
        }

        [Fact]
        public void BackAndForwardWalkTheScreensShownAndANewScreenDropsTheOnesAhead()
        {
            var shell = new ShellViewModel();
            Screen first = new Screen(), second = new Screen(), third = new Screen();
            int navigations = 0;
            shell.Navigated += () => navigations++;
            shell.ActivateItem(first);
            shell.ActivateItem(second);
            shell.ActivateItem(third);

            shell.NavigateBack();
            shell.NavigateBack();
            Assert.Same(first, shell.ActiveItem);
            Assert.True(first.IsActive && !third.IsActive);
            Assert.False(shell.IsNavigateBackEnabled);

            shell.NavigateForward();
            Assert.Same(second, shell.ActiveItem);
            Assert.True(shell.IsNavigateForwardEnabled);

            // Activating a screen from the middle of the history drops third from the forward
            // list, so back now returns to second.
            shell.ActivateItem(first);
            Assert.False(shell.IsNavigateForwardEnabled);
            shell.NavigateBack();
            Assert.Same(second, shell.ActiveItem);
            // Three activations, two backs, one forward, one activation and one back make 8
            // Navigated events, one per call.
            Assert.Equal(8, navigations);
        }

        [Fact]
        public void AScreenThatWillNotCloseKeepsTheShellOnIt()
        {
            var shell = new ShellViewModel();
            Screen first = new Screen(), second = new Screen { Closable = false };
            shell.ActivateItem(first);
            shell.ActivateItem(second);

            // Back is refused because second's CanClose returns false.
            shell.NavigateBack();

            Assert.Same(second, shell.ActiveItem);
            Assert.False(shell.CanClose());
        }
    }
}
