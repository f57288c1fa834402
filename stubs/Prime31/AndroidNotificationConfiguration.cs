// Stand-in for the Prime31 Etcetera plug-in: the settings of one local notification.
namespace Prime31
{
    public class AndroidNotificationConfiguration
    {
        public long secondsFromNow;
        public string title;
        public string subtitle;
        public bool useExactTiming;
        public string smallIcon;
        public string largeIcon;
        public bool sound;
        public bool vibrate;

        public AndroidNotificationConfiguration(long secondsFromNow, string title, string subtitle, string tickerText)
        {
            this.secondsFromNow = secondsFromNow;
            this.title = title;
            this.subtitle = subtitle;
        }
    }
}
