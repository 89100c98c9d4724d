/*
 * Reads the active Navisworks document's clash tests once, at construction, and caches them. If
 * there is no active document or reading throws, the cache stays null, which HasTests reports.
 */
using System;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;

namespace ClashTesting
{
    internal class ClashTestLocator
    {
        private readonly DocumentClashTests _test;

        public ClashTestLocator()
        {
            _test = LoadTests();
        }

        public DocumentClashTests GetTests() { return _test; }
        public bool HasTests() { return _test != null; }

        /// <summary>
        /// Every exception is swallowed, so construction never throws; callers should check
        /// HasTests before using GetTests.
        /// </summary>
        private DocumentClashTests LoadTests()
        {
            try
            {
                return ReadTests();
            }
            catch (Exception) { return null; }
        }

        private DocumentClashTests ReadTests()
        {
            var document = Autodesk.Navisworks.Api.Application.ActiveDocument;
            if (document == null) return null;
            return Autodesk.Navisworks.Api.Clash.DocumentExtensions.GetClash(document).TestsData;
        }
    }
}
