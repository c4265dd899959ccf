/*
 * One sound's display title, audio asset path and cover image path.
 */
namespace Mario_Soundboard.Model
{
    class SoundItem
    {
        public string Title { get; set; }
        public string FilePath { get; set; }
        public string Cover { get; set; }
    }
}
