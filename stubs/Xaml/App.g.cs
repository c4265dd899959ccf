// Stand-in for the code that the Windows Phone build generates from App.xaml.
using System;
using System.Windows;

namespace Mario_Soundboard
{
    public partial class App : Application
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Mario_Soundboard;component/App.xaml", UriKind.Relative));
        }
    }
}
