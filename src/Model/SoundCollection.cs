/*
 * Supplies the fixed catalogue of sounds that the page lists, plays, pins and saves as ringtones.
 * GetSounds builds a new collection on every call with 26 entries, each pairing a display title
 * with an audio path under one shared folder and a cover image path. Nothing is cached or shared
 * between calls, so each caller gets its own list.
 */
using System.Collections.Generic;
namespace Mario_Soundboard.Model
{
    class SoundCollection
    {
        /// <summary>
        /// Filled by GetSounds; the public setter lets callers replace the whole list.
        /// </summary>
        public List<SoundItem> Items { get; set; }

        /// <summary>
        /// Entries are added in a fixed order, and the list keeps that order.
        /// </summary>
        internal static SoundCollection GetSounds()
        {
            var sounds = new SoundCollection();
            // Every FilePath is this folder plus a file name, e.g. "/Assets/Sounds/" +
            // "sounds_smb_coin.mp3" gives /Assets/Sounds/sounds_smb_coin.mp3. The page uses that
            // full string as a relative URI for playback, after appdata: for ringtones, and as a
            // substring key to find an existing pinned tile. Each path must therefore stay unique
            // and must not be contained in another.
            const string folder = "/Assets/Sounds/";

            sounds.Items = new List<SoundItem>();
            // Title is what the page shows; it also becomes a pinned tile's title and the end of
            // the ringtone display name. Cover is the tile's background image.
            sounds.Items.Add(new SoundItem { Title = "1-up", FilePath = folder + "sounds_smb_1up.mp3", Cover = "/Assets/Icons/1-up.png" });
            sounds.Items.Add(new SoundItem { Title = "Break Block", FilePath = folder + "sounds_smb_breakblock.mp3", Cover = "/Assets/Icons/break-block.png" });
            sounds.Items.Add(new SoundItem { Title = "Bump", FilePath = folder + "sounds_smb_bump.mp3", Cover = "/Assets/Icons/bump.png" });
            sounds.Items.Add(new SoundItem { Title = "Coin", FilePath = folder + "sounds_smb_coin.mp3", Cover = "/Assets/Icons/coin.png" });
            sounds.Items.Add(new SoundItem { Title = "Fireball", FilePath = folder + "sounds_smb_fireball.mp3", Cover = "/Assets/Icons/fireball.png" });
            sounds.Items.Add(new SoundItem { Title = "Flag Pole", FilePath = folder + "sounds_smb_flagpole.mp3", Cover = "/Assets/Icons/flag-pole.png" });
            sounds.Items.Add(new SoundItem { Title = "Game Over", FilePath = folder + "sounds_smb_gameover.mp3", Cover = "/Assets/Icons/game-over.png" });
            sounds.Items.Add(new SoundItem { Title = "Jump", FilePath = folder + "sounds_smb_jumpsmall.mp3", Cover = "/Assets/Icons/jump.png" });
            sounds.Items.Add(new SoundItem { Title = "Kick", FilePath = folder + "sounds_smb_kick.mp3", Cover = "/Assets/Icons/kick.png" });
            sounds.Items.Add(new SoundItem { Title = "Mario Die", FilePath = folder + "sounds_smb_mariodie.mp3", Cover = "/Assets/Icons/mario-die.png" });
            sounds.Items.Add(new SoundItem { Title = "Pipe", FilePath = folder + "sounds_smb_pipe.mp3", Cover = "/Assets/Icons/pipe.png" });
            sounds.Items.Add(new SoundItem { Title = "Power Up", FilePath = folder + "sounds_smb_powerup.mp3", Cover = "/Assets/Icons/power-up.png" });
            sounds.Items.Add(new SoundItem { Title = "Stage Clear", FilePath = folder + "sounds_smb_stage_clear.mp3", Cover = "/Assets/Icons/stage-clear.png" });
            sounds.Items.Add(new SoundItem { Title = "Stomp", FilePath = folder + "sounds_smb_stomp.mp3", Cover = "/Assets/Icons/stomb.png" });
            sounds.Items.Add(new SoundItem { Title = "Vine", FilePath = folder + "sounds_smb_vine.mp3", Cover = "/Assets/Icons/vine.png" });
            sounds.Items.Add(new SoundItem { Title = "Warning", FilePath = folder + "sounds_smb_warning.mp3", Cover = "/Assets/Icons/warning.png" });
            sounds.Items.Add(new SoundItem { Title = "World Clear", FilePath = folder + "sounds_smb_world_clear.mp3", Cover = "/Assets/Icons/world-end.png" });
            sounds.Items.Add(new SoundItem { Title = "Slot Loose", FilePath = folder + "sounds_smb2_slotlose.mp3", Cover = "/Assets/Icons/slot-loose.png" });
            sounds.Items.Add(new SoundItem { Title = "Slot Win", FilePath = folder + "sounds_smb2_slotwin.mp3", Cover = "/Assets/Icons/slot-win.png" });
            sounds.Items.Add(new SoundItem { Title = "Boo", FilePath = folder + "sounds_sm64_boo.mp3", Cover = "/Assets/Icons/boo.png" });
            sounds.Items.Add(new SoundItem { Title = "Bowser Message", FilePath = folder + "sounds_sm64_bowser_message.mp3", Cover = "/Assets/Icons/bowser-message.png" });
            sounds.Items.Add(new SoundItem { Title = "Here We Go", FilePath = folder + "sounds_sm64_here_we_go.mp3", Cover = "/Assets/Icons/here-we-go.png" });
            sounds.Items.Add(new SoundItem { Title = "Let's Go", FilePath = folder + "sounds_sm64_lets_go.mp3", Cover = "/Assets/Icons/lets-go.png" });
            sounds.Items.Add(new SoundItem { Title = "It's Me", FilePath = folder + "sounds_sm64_memario.mp3", Cover = "/Assets/Icons/its-me.png" });
            sounds.Items.Add(new SoundItem { Title = "Ungh", FilePath = folder + "sounds_sm64_ungh.mp3", Cover = "/Assets/Icons/ungh.png" });
            sounds.Items.Add(new SoundItem { Title = "Nintendo", FilePath = folder + "sounds_mkdd_nintendo.mp3", Cover = "/Assets/Icons/nintendo.png" });
            // Every entry has a non-null FilePath, which the page's Uri and Contains calls rely
            // on.
            return sounds;
        }
    }
}
