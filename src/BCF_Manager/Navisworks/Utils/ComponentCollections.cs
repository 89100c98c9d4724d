/*
 * Bundles four Navisworks ModelItemCollection objects for items to select, show, hide and color,
 * plus a list of ColoredBcfItem pairs, all created empty. Disposing the bundle disposes the four
 * collections together.
 */
using System;
using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using NwApp = Autodesk.Navisworks.Api.Application;

namespace BCF_Manager.Navisworks.Utils
{
    public class ComponentCollections : IDisposable
    {
        public ModelItemCollection componentsToSelect;
        public ModelItemCollection componentsToShow;
        public ModelItemCollection componentsToHide; 
        public ModelItemCollection componentsToColor;
        public List<ColoredBcfItem> colored;

        public ComponentCollections()
        {
            componentsToSelect = new ModelItemCollection();
            componentsToShow = new ModelItemCollection();
            componentsToHide = new ModelItemCollection();
            componentsToColor = new ModelItemCollection();
            colored = new List<ColoredBcfItem>();
        }

        #region IDisposable Support

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Disposes the four collections only on the first call with disposing true. The colored
        /// list holds nothing to dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    componentsToColor.Dispose();
                    componentsToHide.Dispose();
                    componentsToSelect.Dispose();
                    componentsToShow.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // After this call the fields still point at disposed collections, so the instance
            // should not be used again.
            Dispose(true);
        }
        #endregion
    }
}
