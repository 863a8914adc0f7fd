/*
 * Tests Xam.UI controls: the switch command attached properties, the tab control taking its font
 * and padding, and the navigation service reporting a push to an unknown route.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xam.UI.AttachedProperties;
using Xam.UI.Core.Interfaces;
using Xam.UI.Models;
using Xam.UI.Plugins.Tabs;
using Xamarin.Forms;
using Xunit;

namespace DockerClient.Tests
{
    public class XamUITests
    {
        [Fact]
        public void EachSwitchSkipsOnlyItsOwnFirstToggle()
        {
            var runs = new List<object>();
            // Records the parameter of each run, which is the switch itself, to tell which switch
            // fired.
            var command = new Command<SwitchData>(data => runs.Add(data.Data));
            var first = new Switch();
            var second = new Switch();
            foreach (var control in new[] { first, second })
            {
                SwitchAttached.SetCommand(control, command);
                SwitchAttached.SetCommandParameter(control, control);
            }

            // the bound values arriving, then a tap on each
            first.IsToggled = true;
            // Each switch's own first change is skipped as the arriving bound value. Only the
            // second change on each switch runs the command, so runs must hold first, then second.
            second.IsToggled = true;
            first.IsToggled = false;
            second.IsToggled = false;
            Assert.Equal(new object[] { first, second }, runs);
        }

        [Fact]
        public void TabsTakeTheControlsFontAndPadding()
        {
            TestPhone.Home();
            var tabs = new TabControl { FontFamily = "monospace", Padding = new Thickness(7) };
            tabs.Items = new List<TabModel> { new TabModel { Name = "one" } };

            // The tab control's content runs ScrollView, then Grid, then one StackLayout per tab
            // with its Label first.
            var tab = (StackLayout)((Grid)((ScrollView)tabs.Content).Content).Children[0];
            Assert.Equal(new Thickness(7), tab.Padding);
            Assert.Equal("monospace", ((Label)tab.Children[0]).FontFamily);
        }

        [Fact]
        public async Task PushReportsAFailedNavigation()
        {
            TestPhone.Home();
            var navigation = TestPhone.Resolve<INavigationService>();
            // The unknown route must surface as an exception from the awaited push made through
            // Phone.Run, not be swallowed.
            await Assert.ThrowsAnyAsync<Exception>(() => Phone.Phone.Run(() => navigation.Push("no-such-page")));
        }
    }
}
