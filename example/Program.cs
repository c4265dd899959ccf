using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Mario_Soundboard.Model;

namespace Mario_Soundboard.Example
{
    /// <summary>
    /// Does the phone's part: it creates the app, opens the page that a pinned tile names (the
    /// argument) or else the page that WMAppManifest.xml names, and prints what the phone shows.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            new App();

            string page = args.Length > 0
                ? args[0]
                : "/" + XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"))
                    .Descendants().First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
            App.RootFrame.Navigate(new Uri(page, UriKind.Relative));

            var main = (MainPage)App.RootFrame.Content;
            Console.WriteLine("Page: " + App.RootFrame.CurrentSource);
            Console.WriteLine("Language: " + App.RootFrame.Language.IetfLanguageTag + ", " + App.RootFrame.FlowDirection);
            foreach (SoundItem sound in ((SoundCollection)main.DataContext).Items)
            {
                Console.WriteLine("  " + sound.Title);
            }
            Console.WriteLine("Playing: " + (main.AudioPlayer.Source == null ? "nothing" : main.AudioPlayer.Source.ToString()));
        }
    }
}
