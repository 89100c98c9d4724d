/*
 * Holds a list of item records and six Boolean flags, one for each color (red, yellow, green) in
 * two groups: all in favorites and none in favorites. The constructor first runs RunInitialization
 * and then tphSA4TwABNrNuqHNVL on the new object. After that it sets all six flags to true.
 * IsReady and IsNotAvailable return fixed values.
 */
using BCF_Manager;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ViewEvents
{
    partial class FavoriteColorFlags
    {
        private List<Models.ItemRecord> cf;
        /// <summary>
        /// ItemData stores and returns the list reference exactly as given, without copying it.
        /// </summary>
        public List<Models.ItemRecord> ItemData
        {
            get { return cf; }
            set { cf = value; }
        }

        private bool cg;
               public bool AllInFavoritesSetRed
               {
                   get
                   {
                       return cg;
                   }
                   set
                   {
                       cg = value;
                   }
               }

        private bool ch;
               public bool AllInFavoritesSetYellow
               {
                   get
                   {
                       return ch;
                   }
                   set
                   {
                       ch = value;
                   }
               }

        private bool ci;
               public bool AllInFavoritesSetGreen
               {
                   get
                   {
                       return ci;
                   }
                   set
                   {
                       ci = value;
                   }
               }

        private bool cj;
               public bool NoneInFavoritesSetRed
               {
                   get
                   {
                       return cj;
                   }
                   set
                   {
                       cj = value;
                   }
               }

        private bool ck;
               public bool NoneInFavoritesSetYellow
               {
                   get
                   {
                       return ck;
                   }
                   set
                   {
                       ck = value;
                   }
               }

        private bool cl;
               public bool NoneInFavoritesSetGreen
               {
                   get
                   {
                       return cl;
                   }
                   set
                   {
                       cl = value;
                   }
               }

        public FavoriteColorFlags()
        {
            RunInitialization();
            // The new object goes to tphSA4TwABNrNuqHNVL before the flag defaults are set, so any
            // flag values that call assigns are then overwritten with true.
            tphSA4TwABNrNuqHNVL(this);

            // The order of these six assignments has no effect, because each one sets a separate
            // field to true.
            AllInFavoritesSetYellow = true;
            NoneInFavoritesSetYellow = true;

            AllInFavoritesSetRed = true;
            NoneInFavoritesSetRed = true;

            AllInFavoritesSetGreen = true;
            NoneInFavoritesSetGreen = true;

        }

        /// <summary>
        /// IsReady always returns true and IsNotAvailable always returns false, whatever the
        /// object's state.
        /// </summary>
        internal static bool IsReady()
        {
            return true;
        }

        internal static bool IsNotAvailable()
        {
            return false;
        }

        internal static void RunInitialization()
        {
            Tracking.NativeRuntime.henM2lWz5Cqan();
        }
    }
}
