/*
 * Drives the page that lists the sounds. Selecting an entry plays its file, and each entry's
 * context menu can pin a Start tile or open the system ringtone-save task. Sounds come from
 * SoundCollection, and their FilePath values tie these paths together: a pinned tile navigates
 * back here with that path in a Play query parameter, which OnNavigatedTo reads to start playback.
 * One SaveRingtoneTask instance lives as long as the page, so its Completed handler can report
 * each outcome.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Mario_Soundboard.Model;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Phone.Tasks;
using System.Windows.Controls;
using System.Windows.Resources;
using System.IO;
using System.IO.IsolatedStorage;


namespace Mario_Soundboard
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Created once in the constructor and reused for every ringtone request, so the single
        /// Completed subscription covers all of them.
        /// </summary>
        SaveRingtoneTask saveRingtone;

        public MainPage()
        {
            InitializeComponent();
            // Each GetSounds call builds a new list, so the page holds its own copy of the items.
            DataContext = SoundCollection.GetSounds();

            //Ringtone stuff
            saveRingtone = new SaveRingtoneTask();
            saveRingtone.Completed += saveRingtone_Completed;
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            string urlParam;
            // Present when the page is opened from a pinned tile, e.g.
            // /MainPage.xaml?Play=/Assets/Sounds/sounds_smb_coin.mp3 yields the path
            // /Assets/Sounds/sounds_smb_coin.mp3 to play.
            if (NavigationContext.QueryString.ContainsKey("Play"))
            {
                if((urlParam = NavigationContext.QueryString["Play"]) != null)
                {
                    // Pumps the XNA framework dispatcher before audio playback starts, as done
                    // before each Source change in this page.
                    FrameworkDispatcher.Update();
                    AudioPlayer.Source = new Uri(urlParam, UriKind.RelativeOrAbsolute);
                }

            }
        }

        private void ListSong_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var list = sender as LongListSelector;

            if (list == null)
            {
                return;
            }

            var song = list.SelectedItem as SoundItem;

            if (song == null)
            {
                return;
            }

            FrameworkDispatcher.Update();
            AudioPlayer.Source = new Uri(song.FilePath, UriKind.RelativeOrAbsolute);

            // Clearing the selection lets the same entry be tapped again; the SelectionChanged
            // this triggers has a null SelectedItem and returns at the check above.
            list.SelectedItem = null;
        }

        private void Pin_to_start_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }

            var itemClicked = menuItem.DataContext as SoundItem;

            if (itemClicked == null)
            {
                return;
            }

          
            StandardTileData newTileData;
            // A tile whose navigation URI contains this FilePath counts as already pinned, so
            // pinning the same sound a second time creates nothing.
            var secondaryTile = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains(itemClicked.FilePath));
                if ( secondaryTile == null)
                {
                    newTileData = new StandardTileData
                    {
                        BackgroundImage = new Uri(itemClicked.Cover, UriKind.RelativeOrAbsolute),
                        Title = itemClicked.Title
                    };
                    // The tile's URI carries the FilePath as the Play parameter that OnNavigatedTo
                    // reads back.
                    ShellTile.Create(new Uri("/MainPage.xaml?Play=" + itemClicked.FilePath, UriKind.Relative), newTileData);
                }
        }

        private void Set_as_ringphone_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem == null)
            {
                return;
            }

            var itemClicked = menuItem.DataContext as SoundItem;

            if (itemClicked == null)
            {
                return;
            }
            
            // The asset path gets the appdata: scheme, e.g.
            // appdata:/Assets/Sounds/sounds_smb_coin.mp3; Show hands control to the system task,
            // whose result arrives in saveRingtone_Completed.
            saveRingtone.Source = new Uri("appdata:" + itemClicked.FilePath);
            saveRingtone.DisplayName = "Mario - " + itemClicked.Title;
            saveRingtone.Show();
           
        }

        private void saveRingtone_Completed(object sender, TaskEventArgs e)
        {
            // Each of the three named task results shows its own localized message; any other
            // value shows nothing.
            switch (e.TaskResult)
            {

                case TaskResult.OK:
                    MessageBox.Show(Mario_Soundboard.Resources.AppResources.RingtoneSavedMessage);
                    break;
                case TaskResult.Cancel:
                    MessageBox.Show(Mario_Soundboard.Resources.AppResources.RingtoneSavedCancelMessage);
                    break;
                case TaskResult.None:
                    MessageBox.Show(Mario_Soundboard.Resources.AppResources.RingtoneSavedErrorMessage);
                    break;
                default:
                    break;
            }
        }

        private void Website_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Opens a fixed address in the system web browser.
            WebBrowserTask webBrowserTask = new WebBrowserTask();

            webBrowserTask.Uri = new Uri("http://www.soundapps.example", UriKind.Absolute);
            webBrowserTask.Show(); 
        }

        private void OnAdReceived(object sender, GoogleAds.AdEventArgs e)
        {
        }

        private void OnFailedToReceiveAd(object sender, GoogleAds.AdErrorEventArgs errorCode)
        {
        }

        private void CopyToIsolatedStorage()
        {
            using (IsolatedStorageFile isolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                var assemblyFilesPath = SoundCollection.GetSounds().Items.Select(p => p.FilePath);
                foreach (var item in assemblyFilesPath)
                {
                    var filesName = item.Substring(item.LastIndexOf("/"));
                    if (!isolatedStorage.FileExists(filesName))
                    {
                        StreamResourceInfo resource = Application.GetResourceStream(new Uri(item, UriKind.Relative));
                        using (IsolatedStorageFileStream fileStream = isolatedStorage.CreateFile(filesName))
                        {
                            int chunkSize = 4096;
                            byte[] bytes = new byte[chunkSize];
                            int byteCount;

                            while ((byteCount = resource.Stream.Read(bytes, 0, chunkSize)) > 0)
                            {
                                fileStream.Write(bytes, 0, byteCount);
                            }
                        }
                    }
                }
            }
        }
    }

}
