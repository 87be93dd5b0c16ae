// Stand-in for the Android host: android.content.Intent (explicit intents name an activity type,
// implicit ones an action, data and MIME type that the activities' intent filters are matched against).
#nullable disable
using System;
using System.Collections.Generic;

namespace Android.Content
{
    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        /// <summary>The MIME type of <see cref="Data"/>.</summary>
        public string Type { get; set; }

        public ICollection<string> Categories { get; } = new List<string>();

        /// <summary>The activity an explicit intent names.</summary>
        public Type Component { get; set; }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }
    }
}
