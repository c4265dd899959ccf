// Stand-in for the code that the Windows Phone build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Mario_Soundboard
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal MediaElement AudioPlayer;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Mario_Soundboard;component/MainPage.xaml", UriKind.Relative));
            AudioPlayer = (MediaElement)FindName("AudioPlayer");
        }
    }
}
