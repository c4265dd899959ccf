using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Mario_Soundboard.Model;
using Mario_Soundboard.Resources;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Xunit;

// The app and the phone's stand-in keep statics (the current App, the tiles, the chooser's answer,
// standard output), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mario_Soundboard.Tests
{
    public class AppTests
    {
        /// <summary>
        /// The address a sound's tile carries: the page plus a Play query naming the sound file,
        /// which NavigationContext decodes into QueryString.
        /// </summary>
        private const string CoinTile = "/MainPage.xaml?Play=/Assets/Sounds/sounds_smb_coin.mp3";

        /// <summary>
        /// A new App replaces Application.Current, so each call starts from a fresh frame; the page
        /// can be read from Content at once because the stub navigates before returning.
        /// </summary>
        private static MainPage Open(string uri)
        {
            new App();
            App.RootFrame.Navigate(new Uri(uri, UriKind.Relative));
            return (MainPage)App.RootFrame.Content;
        }

        private static List<SoundItem> Sounds(MainPage page)
        {
            return ((SoundCollection)page.DataContext).Items;
        }

        // A long press on the sound's item, then a pick from its context menu.
        private static void Click(MainPage page, string menuItem, SoundItem sound)
        {
            // LoadContent makes new elements each call and joins their Click handlers to the page,
            // the template's component; the item's DataContext then stands for the list item whose
            // menu was opened.
            FrameworkElement item = ((LongListSelector)page.FindName("ListSong")).ItemTemplate.LoadContent();
            item.DataContext = sound;
            ((MenuItem)item.FindName(menuItem)).OnClick();
        }

        // What the phone's screen shows while the gesture runs.
        private static string Shown(Action gesture)
        {
            // Console.Out is put back in finally, so a gesture that throws does not leave later
            // tests writing into this StringWriter.
            TextWriter console = Console.Out;
            var screen = new StringWriter();
            Console.SetOut(screen);
            try
            {
                gesture();
            }
            finally
            {
                Console.SetOut(console);
            }
            return screen.ToString();
        }

        [Fact]
        public void StartShowsTheCatalogueOnTheManifestPage()
        {
            var app = new App();
            Assert.Equal("en-US", App.RootFrame.Language.IetfLanguageTag);
            Assert.Equal(FlowDirection.LeftToRight, App.RootFrame.FlowDirection);
            // RootVisual is still null after construction and is the frame once the first
            // navigation has run, as the two asserts on either side of Navigate require.
            Assert.Null(app.RootVisual);

            App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));

            var page = Assert.IsType<MainPage>(App.RootFrame.Content);
            Assert.Same(App.RootFrame, app.RootVisual);
            Assert.IsType<LongListSelector>(page.FindName("ListSong"));
            Assert.Same(page.AudioPlayer, page.FindName("AudioPlayer"));
            Assert.Equal(26, Sounds(page).Count);
            Assert.Equal("1-up", Sounds(page).First().Title);
            Assert.Equal("Nintendo", Sounds(page).Last().Title);
        }

        [Fact]
        public void TapPlaysTheSoundAndClearsTheSelection()
        {
            var page = Open("/MainPage.xaml");
            var list = (LongListSelector)page.FindName("ListSong");
            // Item 3 then item 0: each selection must set the player's Source and leave
            // SelectedItem null again. The stub raises SelectionChanged only when the value
            // changes, so clearing to null is what lets the next selection fire.
            foreach (SoundItem sound in new[] { Sounds(page)[3], Sounds(page)[0] })
            {
                list.SelectedItem = sound;
                Assert.Equal(sound.FilePath, page.AudioPlayer.Source.OriginalString);
                Assert.Null(list.SelectedItem);
            }
        }

        [Fact]
        public void PageFromATilePlaysItsSoundAndAPlainPagePlaysNothing()
        {
            // A page opened from a tile starts playing the sound its Play query names; a page
            // opened without the query leaves Source null.
            Assert.Equal("/Assets/Sounds/sounds_smb_coin.mp3", Open(CoinTile).AudioPlayer.Source.OriginalString);
            Assert.Null(Open("/MainPage.xaml").AudioPlayer.Source);
        }

        [Fact]
        public void PinToStartAddsOneTileForTheSound()
        {
            var page = Open("/MainPage.xaml");
            SoundItem coin = Sounds(page)[3];
            // The tile list is static and keeps tiles from earlier tests, so the test counts from
            // the number it finds here.
            int before = ShellTile.ActiveTiles.Count();

            Click(page, "Pin_to_start", coin);
            ShellTile tile = ShellTile.ActiveTiles.Last();
            Assert.Equal(CoinTile, tile.NavigationUri.OriginalString);
            Assert.Equal("Coin", tile.Data.Title);
            Assert.Equal("/Assets/Icons/coin.png", tile.Data.BackgroundImage.OriginalString);

            // Pinning the same sound again must not add a second tile: with before at 1, the count
            // stays 2.
            Click(page, "Pin_to_start", coin);
            Assert.Equal(before + 1, ShellTile.ActiveTiles.Count());
        }

        [Fact]
        public void SetAsRingtoneHandsTheSoundToTheChooserAndShowsItsAnswer()
        {
            var page = Open("/MainPage.xaml");
            SoundItem coin = Sounds(page)[3];

            // The chooser line the stub prints carries the display name and the appdata address;
            // the message the app then shows follows it in the same output.
            string shown = Shown(() => Click(page, "Set_as_ringphone", coin));
            Assert.Contains("Mario - Coin", shown);
            Assert.Contains("appdata:/Assets/Sounds/sounds_smb_coin.mp3", shown);
            Assert.Contains(AppResources.RingtoneSavedMessage, shown);

            // Answer is static, so it is set back to OK in finally, even if the assert fails,
            // before other tests use the chooser.
            SaveRingtoneTask.Answer = TaskResult.Cancel;
            try
            {
                Assert.Contains(AppResources.RingtoneSavedCancelMessage, Shown(() => Click(page, "Set_as_ringphone", coin)));
            }
            finally
            {
                SaveRingtoneTask.Answer = TaskResult.OK;
            }

            // A path with no file in the output folder makes the stub's chooser answer None, which
            // must show the error message.
            var missing = new SoundItem { Title = "Missing", FilePath = "/Assets/Sounds/missing.mp3" };
            Assert.Contains(AppResources.RingtoneSavedErrorMessage, Shown(() => Click(page, "Set_as_ringphone", missing)));
        }

        [Fact]
        public void TappingTheAddressOpensTheWebsite()
        {
            var website = (TextBlock)Open("/MainPage.xaml").FindName("Website");
            Assert.Contains("http://" + AppResources.WebsiteAddress, Shown(website.OnTap));
        }

        [Fact]
        public void EveryStringThePageShowsResolves()
        {
            PropertyInfo[] strings = typeof(AppResources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).ToArray();
            // The count pins the number of public static string properties, so adding or removing
            // a string shows up here as well as in the loop.
            Assert.Equal(19, strings.Length);
            foreach (PropertyInfo property in strings)
            {
                Assert.False(string.IsNullOrEmpty((string)property.GetValue(new LocalizedStrings().LocalizedResources)), property.Name);
            }
        }

        [Fact]
        public void NavigationAfterAResetEmptiesTheBackStackUnlessItIsBack()
        {
            // Trace: the first navigation pushes nothing, since Content is null; the next New
            // pushes one entry and Reset pushes none. After the Reset, the New to the tile's
            // address must leave the stack empty.
            var main = new Uri("/MainPage.xaml", UriKind.Relative);
            Open("/MainPage.xaml");
            PhoneApplicationFrame frame = App.RootFrame;
            frame.Navigate(main);
            frame.Navigate(main, NavigationMode.Reset);
            frame.Navigate(new Uri(CoinTile, UriKind.Relative));
            Assert.Empty(frame.BackStack);

            // Second round from empty: New pushes one, Reset and Back push none. The app must not
            // clear the stack when the first navigation after the Reset is a Back.
            frame.Navigate(main);
            frame.Navigate(main, NavigationMode.Reset);
            frame.Navigate(main, NavigationMode.Back);
            Assert.Single(frame.BackStack);
            // The check runs for one navigation only, so a later one keeps the stack.
            frame.Navigate(main);
            Assert.Equal(2, frame.BackStack.Count());
        }

        [Fact]
        public void CataloguePathsAreUniqueAndEveryFileIsInThePackage()
        {
            // GetSounds is called on its own, with no App or page, and each path must be distinct,
            // so that no two sounds share one tile address.
            List<SoundItem> sounds = SoundCollection.GetSounds().Items;
            Assert.Equal(sounds.Count, sounds.Select(s => s.FilePath).Distinct().Count());
            foreach (SoundItem sound in sounds)
            {
                Assert.StartsWith("/", sound.FilePath);
                foreach (string file in new[] { sound.FilePath, sound.Cover })
                {
                    // Both the sound and its cover image must be files in the output folder, the
                    // package the stub's GetResourceStream and chooser read from.
                    Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, file.TrimStart('/'))), file);
                }
            }
        }
    }
}
