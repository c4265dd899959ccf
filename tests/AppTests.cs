using System;
using System.Linq;
using System.Windows;
using Mario_Soundboard.Model;
using Microsoft.Phone.Controls;
using Xunit;

// The app and the phone's stand-in keep statics (the current App, the tiles, the chooser's answer,
// standard output), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mario_Soundboard.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsTheCatalogueOnTheManifestPage()
        {
            var app = new App();
            Assert.Equal("en-US", App.RootFrame.Language.IetfLanguageTag);
            Assert.Equal(FlowDirection.LeftToRight, App.RootFrame.FlowDirection);
            Assert.Null(app.RootVisual);

            App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));

            var page = Assert.IsType<MainPage>(App.RootFrame.Content);
            Assert.Same(App.RootFrame, app.RootVisual);
            Assert.IsType<LongListSelector>(page.FindName("ListSong"));
            Assert.Same(page.AudioPlayer, page.FindName("AudioPlayer"));
            var sounds = ((SoundCollection)page.DataContext).Items;
            Assert.Equal(26, sounds.Count);
            Assert.Equal("1-up", sounds.First().Title);
            Assert.Equal("Nintendo", sounds.Last().Title);
        }
    }
}
