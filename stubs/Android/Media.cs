// Stand-in for Android.Media and Android.Net: a MediaPlayer that reads the file or the URL's bytes and takes the
// duration from the MP3 data (NLayer), audio focus, and the connectivity state that `net on|off` sets.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using StandIn;

namespace Android.Media
{
    public enum Stream { Music = 3 }
    public enum AudioFocus { Gain = 1, LossTransient = -2, Loss = -1 }
    public enum AudioFocusRequest { Failed = 0, Granted = 1 }

    public class AudioManager
    {
        public interface IOnAudioFocusChangeListener
        {
            void OnAudioFocusChange(AudioFocus focusChange);
        }

        System.Collections.Generic.List<object> holders => Device.Current.AudioFocus;

        /// <summary>A request takes focus from the holder, which is told of the loss on the loop.</summary>
        public AudioFocusRequest RequestAudioFocus(IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint)
        {
            holders.Remove(l);
            if (holders.Count > 0)
            {
                var loser = (IOnAudioFocusChangeListener)holders[holders.Count - 1];
                Device.Current.Loop.Post(() => loser.OnAudioFocusChange(AudioFocus.Loss));
            }
            holders.Add(l);
            return AudioFocusRequest.Granted;
        }

        public AudioFocusRequest AbandonAudioFocus(IOnAudioFocusChangeListener l)
        {
            holders.Remove(l);
            return AudioFocusRequest.Granted;
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        string source;
        byte[] data;
        bool prepared, playing, released;
        int duration, basePosition, generation;
        long startedAt;

        public event EventHandler Completion;
        public event EventHandler Prepared;
        public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;
        public event EventHandler<ErrorEventArgs> Error;

        public class ErrorEventArgs : EventArgs { }

        public class BufferingUpdateEventArgs : EventArgs
        {
            public BufferingUpdateEventArgs(int percent) { Percent = percent; }
            public int Percent { get; }
        }

        public MediaPlayer() { Device.Current.Players.Add(this); }

        public bool IsPlaying => playing && !released;

        /// <summary>What the device's screen says of this player.</summary>
        internal string Describe() => prepared
            ? $"{Path.GetFileName(source)} {(IsPlaying ? "playing" : "paused")} {TimeSpan.FromMilliseconds(CurrentPosition):m\\:ss} of {TimeSpan.FromMilliseconds(duration):m\\:ss}"
            : null;
        public int Duration => prepared ? duration : 0;

        public int CurrentPosition => playing
            ? (int)Math.Min(duration, basePosition + Device.Current.Loop.Now - startedAt)
            : basePosition;

        /// <summary>
        /// Both calls do nothing in this stub, unlike Android, which sets the output stream and the
        /// player's volume.
        /// </summary>
        public void SetAudioStreamType(Stream streamtype) { }
        public void SetVolume(float leftVolume, float rightVolume) { }

        public void SetDataSource(string path)
        {
            if (source != null) throw new InvalidOperationException("SetDataSource called in a state other than idle");
            source = path;
        }

        public void Prepare() => Load(Read(source));

        /// <summary>Fetches on another thread; Prepared and BufferingUpdate, or Error, are posted to the loop, never raised in this call.</summary>
        public void PrepareAsync()
        {
            var path = source;
            var gen = ++generation;
            var loop = Device.Current.Loop;
            loop.BeginWork();
            Task.Run(() => Read(path)).ContinueWith(t => loop.Post(() =>
            {
                loop.EndWork();
                if (gen != generation || released) return;
                if (t.IsFaulted)
                {
                    Device.Current.Log("E/MediaPlayer: " + t.Exception.InnerException.Message);
                    Error?.Invoke(this, new ErrorEventArgs());
                    return;
                }
                Load(t.Result);
                Prepared?.Invoke(this, EventArgs.Empty);
                BufferingUpdate?.Invoke(this, new BufferingUpdateEventArgs(100));
            }));
        }

        static byte[] Read(string path)
        {
            if (path.StartsWith("http://") || path.StartsWith("https://"))
            {
                // HttpClient honours the HTTP proxy set in the environment.
                using var http = new HttpClient();
                return http.GetByteArrayAsync(path).GetAwaiter().GetResult();
            }
            return File.ReadAllBytes(path);
        }

        void Load(byte[] bytes)
        {
            data = bytes;
            using (var mpeg = new NLayer.MpegFile(new MemoryStream(bytes)))
                duration = (int)mpeg.Duration.TotalMilliseconds;
            prepared = true;
            basePosition = 0;
        }

        public void Start()
        {
            if (!prepared || released) throw new InvalidOperationException("start called in an invalid state");
            if (basePosition >= duration) basePosition = 0;
            playing = true;
            startedAt = Device.Current.Loop.Now;
            var gen = ++generation;
            Device.Current.Loop.Post(() =>
            {
                if (gen != generation || !playing) return;
                playing = false;
                basePosition = duration;
                Completion?.Invoke(this, EventArgs.Empty);
            }, duration - basePosition);
        }

        public void Pause()
        {
            basePosition = CurrentPosition;
            playing = false;
            generation++;
        }

        public void Stop()
        {
            Pause();
            prepared = false;
        }

        public void SeekTo(int msec)
        {
            var wasPlaying = playing;
            Pause();
            basePosition = Math.Max(0, Math.Min(duration, msec));
            if (wasPlaying) Start();
        }

        public void Reset()
        {
            Stop();
            source = null;
            basePosition = 0;
        }

        public void Release()
        {
            Stop();
            released = true;
            Device.Current.Players.Remove(this);
        }
    }
}

namespace Android.Net
{
    public class NetworkInfo
    {
        /// <summary>
        /// This stub always reports connected when a network is present, unlike Android, which
        /// gives the network's actual state.
        /// </summary>
        public bool IsConnected => true;
    }

    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo => Device.Current.NetworkOn ? new NetworkInfo() : null;
    }
}
