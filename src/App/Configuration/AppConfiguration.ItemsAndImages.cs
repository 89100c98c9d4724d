/*
 * Static helpers on the configuration class that prepare an issue entry for saving, look up and
 * label items in list data models, and crop or scale images for picture boxes. SafeProcessEntry
 * creates an archive temp folder and then hands off to ProcessEntry, which either extends the
 * progress bar for an entry selected for saving or drops the entry from the caller's dictionary.
 * The item helpers read a data model by index and match items by key text. That model is either
 * passed in or is the shared mDataModel, reached through GetItemModel. The image helpers compute
 * either a centred crop rectangle matching a target aspect ratio or a letterboxed rectangle on a
 * white canvas, and draw through System.Drawing. Several methods catch exceptions, log them or
 * reset state, and return a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Configuration
{
    internal partial class AppConfiguration
    {
        /// <summary>
        /// Casts p_Project to IssueModel.Issue and creates its archive temp folder first;
        /// ProcessEntry runs only if that step succeeds. When the folder step throws, an
        /// informational message box is shown, ResetState gets the exception and the result is
        /// false. Otherwise the result is whatever ProcessEntry returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SafeProcessEntry(object p_Project, Dictionary<string, IssueModel.Issue> project_List)
        {
            bool check = true;

            try
            {
                ((IssueModel.Issue)p_Project).CreateArchiveTempFolder();
            }
            catch (Exception ex)
            {
                // The message text is a localized error template filled with one string-table
                // entry, and the caption is another string-table entry.
                MessageBox.Show(PRIVIVEX.Localization.GetText(TEXT_ERROR_INTERNAL, new object[] { Resources2.StringTable.GetString(84334) }), Resources2.StringTable.GetString(16092), MessageBoxButtons.OK, MessageBoxIcon.Information);
                ResetState(ex);
                check = false;
            }

            // check is still true here only when the temp folder was created without an exception.
            if (check)
            {
                check = ProcessEntry(p_Project, project_List);
            }
            return check;
        }

        /// <summary>
        /// Builds the project data structure for the entry, then branches on whether it is selected
        /// for saving. If selected, ExtendProgressBar decides: true returns true at once, false
        /// calls ShowPublishResultError with extend_progress_bar and returns false. If not
        /// selected, the selection flag is cleared, the entry keyed by its BCF zip name is removed
        /// from project_List, and the result is true. Any exception goes to ResetState and yields
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ProcessEntry(object p_Project, Dictionary<string, IssueModel.Issue> project_List, bool extend_progress_bar = true)
        {
            bool check = true;

            try
            {
                ((IssueModel.Issue)p_Project).CreateProjectDataStructure();

                if (((IssueModel.Issue)p_Project).GetIfSelectedSaveFile())
                {
                    bool result = ((IssueModel.Issue)p_Project).ExtendProgressBar();

                    if (!result)
                    {
                        ShowPublishResultError(p_Project, project_List, extend_progress_bar);
                    }
                    else
                    {
                        return true;
                    }
                    // Reached only when ExtendProgressBar returned false, since the success path
                    // has already returned.
                    check = false;
                }
                else
                {
                    ((IssueModel.Issue)p_Project).SetSelectedSaveFile(false);

                    // project_List is the caller's dictionary, so the removal changes the caller's
                    // collection; a zip name that is not a key leaves it unchanged.
                    if (project_List.ContainsKey(((IssueModel.Issue)p_Project).GetBCFZipName()))
                    {
                        project_List.Remove(((IssueModel.Issue)p_Project).GetBCFZipName());
                    }
                }
            }
            catch (Exception ex)
            {
                ResetState(ex);
                check = false;
            }
            return check;
        }

        /// <summary>
        /// Resolves the current assembly's location, reduces it with GetLocationPart and passes the
        /// result to ReadText; the returned object is cast to string, so a non-string result throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadSelectedText()
        {
            return (string)ReadText(GetLocationPart(GetAssemblyLocation(GetCurrentAssembly())));
        }

        /// <summary>
        /// Same chain as ReadSelectedText, but the full assembly location goes to ReadTextRaw
        /// without the GetLocationPart step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadSelectedTextRaw()
        {
            return (string)ReadTextRaw(GetAssemblyLocation(GetCurrentAssembly()));
        }

        /// <summary>
        /// Returns true as soon as one item satisfies IsItemChecked and stops scanning there; a
        /// null model or one with zero items returns false. A non-null argument that is not a
        /// BcfModel.DataModel throws, since nothing here catches it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ContainsAnyItem(object lBox)
        {
            bool selected = false;

            if (lBox != null)
            {
                uint numberOfItems = ((BcfModel.DataModel)lBox).GetNumberOfItems();

                for (uint p = 0; p < numberOfItems; p++)
                {
                    if (IsItemChecked(((BcfModel.DataModel)lBox).GetItemAt(p)))
                    {
                        selected = true;
                        break;
                    }
                }
            }

            return selected;
        }

        /// <summary>
        /// Maps each index from 0 to GetNumberOfItems() - 1 to that item's text, for every item
        /// regardless of check state; three items give keys 0, 1 and 2. A null model yields an
        /// empty dictionary rather than null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static IDictionary<uint, string> ToItemDictionary(object lBox)
        {
            IDictionary<uint, string> selectedItems = new Dictionary<uint, string>();

            if (lBox != null)
            {
                uint numberOfItems = ((BcfModel.DataModel)lBox).GetNumberOfItems();

                for (uint p = 0; p < numberOfItems; p++)
                {
                    selectedItems[p] = ((BcfModel.DataModel)lBox).GetItemAt(p).GetText();
                }
            }
            return selectedItems;
        }

        /// <summary>
        /// Returns the display text of the item at majorTextIndex, falling back to its key text
        /// when the display text is empty. Fetching the item and casting it to
        /// MarkupModels.UserRecord happen before the try, so exceptions there reach the caller.
        /// Failures inside the text lookups are logged and leave whatever text was already read,
        /// which may be empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetItemText(object lBox, uint majorTextIndex, bool major = true)
        {
            MarkupModels.UserRecord checkLabel;
            string checkedText = string.Empty;
            checkLabel = (MarkupModels.UserRecord)((BcfModel.DataModel)lBox).GetItemAt(majorTextIndex);
            try
            {
                checkedText = (string)GetDisplayText(checkLabel);
                if (checkedText == string.Empty)
                {
                    checkedText = (string)GetKeyText(checkLabel);
                }
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);
            }
            return checkedText;
        }

        /// <summary>
        /// Normalizes selectedItem once, then walks the model comparing it with each item's
        /// normalized key text and returns GetItemText for the first match. No match, or a logged
        /// exception during the scan, yields an empty string. GetNumberOfItems is re-evaluated on
        /// every loop pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FindItemText(object lBox, object selectedItem, bool major = true)
        {
            string checkedText = string.Empty;
            // selectedItem is overwritten with its normalized form, so both sides of the
            // comparison go through NormalizeText.
            selectedItem = NormalizeText(selectedItem);
            try
            {
                for (uint p = 0; p < ((BcfModel.DataModel)lBox).GetNumberOfItems(); p++)
                {
                    if ((string)NormalizeText(GetKeyText(((BcfModel.DataModel)lBox).GetItemAt(p))) == (string)selectedItem)
                    {
                        checkedText = GetItemText(lBox, p, major);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);
            }
            return checkedText;
        }

        /// <summary>
        /// Linear search of the shared mDataModel for the first item whose key text equals itemKey
        /// exactly, with no normalization, unlike FindItemText. Returns that index, or
        /// itemSelection when nothing matches or any exception occurs; the exception is swallowed
        /// without logging. With the default argument, a miss returns 0xFFFFFFFF, which equals
        /// uint.MaxValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static uint FindIndexOf(object itemKey, uint itemSelection = 0xFFFFFFFF)
        {
            uint numberCount = 0;
            bool found = false;
            uint p = 0;
            uint cItemSelection = itemSelection;

            try
            {
                BcfModel.DataModel lDataModel = (BcfModel.DataModel)GetItemModel(mDataModel);
                numberCount = lDataModel.GetNumberOfItems();

                // The !found condition ends the loop after the first match, so with duplicate keys
                // the lowest index wins; p still increments once more, but cItemSelection already
                // holds the match.
                for (p = 0; p < numberCount && !found; p++)
                {
                    if ((string)GetKeyText(lDataModel.GetItemAt(p)) == (string)itemKey)
                    {
                        cItemSelection = p;
                        found = true;
                    }
                }
            }
            catch (Exception) { }
            return cItemSelection;
        }

        /// <summary>
        /// Looks up the member's index with uint.MaxValue as the not-found value, reads that item's
        /// role with GetMemberRole and maps four known roles to localized labels. Logged exceptions
        /// also return an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetTeamMemberRoleLabel(object cTeamMember)
        {
            TeamRoles.TeamMemberRole projectTeamMemberRole;
            string roleText = string.Empty;

            try
            {
                uint itemIndex = FindIndexOf(cTeamMember, uint.MaxValue);
                projectTeamMemberRole = GetMemberRole(((BcfModel.DataModel)GetItemModel(mDataModel)).GetItemAt(itemIndex));

                switch (projectTeamMemberRole)
                {
                    case TeamRoles.TeamMemberRole.teamMemberRoleEditor:
                        roleText = (string)LocalizeText(UI_TMR_EDITOR);
                        break;
                    case TeamRoles.TeamMemberRole.teamMemberRoleProjectLeader:
                        roleText = (string)LocalizeText(UI_TMR_PROJECT_LEADER);
                        break;
                    case TeamRoles.TeamMemberRole.teamMemberRoleViewer:
                        roleText = (string)LocalizeText(UI_TMR_VIEWER);
                        break;
                    case TeamRoles.TeamMemberRole.teamMemberRoleReviewer:
                        roleText = (string)LocalizeText(UI_TMR_REVIEWER);
                        break;
                    // Any role outside the four listed cases leaves roleText empty.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);
            }
            return roleText;
        }

        /// <summary>
        /// Decodes an encoded image from a byte array wrapped in a MemoryStream; p_ImgBytes must be
        /// a byte[] or the cast throws. The stream is left open because Image.FromStream needs it
        /// for as long as the image is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Image BytesToImage(object p_ImgBytes)
        {
            return System.Drawing.Image.FromStream(new System.IO.MemoryStream((byte[])p_ImgBytes));
        }

        #region picturebox functions
        /// <summary>
        /// Replaces the picture box image with a centred crop whose aspect ratio matches the box.
        /// For example, a 200x100 box (aspect 2) over a 400x400 picture (aspect 1) gives 2/1 &gt;
        /// 1, so the factor is 400/200 = 2. The crop is then 400x200, starting at (0, 100).
        /// Exceptions, such as a missing image or one that is not a Bitmap, are logged and leave
        /// the image unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CropImageToBoxRatio(ref System.Windows.Forms.PictureBox c_pBox)
        {
            System.Drawing.Rectangle destCoords = default(System.Drawing.Rectangle);
            double aspectPic = default(double);
            double aspectDest = default(double);
            double newProportion = default(double);
            double sPic = default(double);
            double dPic = default(double);
            double hPic = default(double);
            double aPic = default(double);

            try
            {
                System.Drawing.Size pBoxSize = c_pBox.Size;
                System.Drawing.Image picture = c_pBox.Image;

                aspectDest = (double)pBoxSize.Width / pBoxSize.Height;
                aspectPic = (double)picture.Width / (double)picture.Height;

                newProportion = 0.0;
                // A ratio above 1 means the box is relatively wider than the picture, so the
                // picture's full width is kept and its height trimmed; otherwise the full height
                // is kept and the width trimmed.
                if (aspectDest / aspectPic > 1)
                {
                    newProportion = (double)picture.Width / pBoxSize.Width;
                }
                else
                {
                    newProportion = (double)picture.Height / pBoxSize.Height;
                }

                aPic = newProportion * pBoxSize.Width;
                hPic = newProportion * pBoxSize.Height;

                // Half of the leftover width and height becomes the crop's left and top offset,
                // centring it; one of the two is zero up to floating-point rounding.
                sPic = (picture.Width - aPic) / 2d;
                dPic = (picture.Height - hPic) / 2d;

                // The int casts truncate, so the crop can be up to one pixel smaller than the
                // computed size.
                destCoords = new System.Drawing.Rectangle(new System.Drawing.Point((int)sPic, (int)dPic), new System.Drawing.Size((int)aPic, (int)hPic));

                c_pBox.Image = CropRegion((System.Drawing.Bitmap)c_pBox.Image, destCoords);
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Same centred-crop calculation as CropImageToBoxRatio, but for an image passed in and an
        /// explicit target size, returning the CropRegion result instead of assigning it. Here
        /// aspectPic holds the target ratio and aspectDest the image ratio. A 300x100 target and a
        /// 600x400 image give 3/1.5 = 2 &gt; 1 and factor 600/300 = 2, so the crop is 600x200 at
        /// (0, 100). Returns null when anything throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Image ResizeImageToFit(object p_pBox, System.Drawing.Size c_rSize)
        {
            double bPic = default(double);
            double cPic = default(double);
            double dPic = default(double);
            double ePic = default(double);
            System.Drawing.Rectangle destCoords = default(System.Drawing.Rectangle);

            try
            {
                System.Drawing.Image picture = (System.Drawing.Image)p_pBox;
                double aspectPic = (double)c_rSize.Width / (double)c_rSize.Height;
                double aspectDest = (double)picture.Width / (double)picture.Height;
                double newProportion = aspectPic / aspectDest;

                double proportionCalc = 0.0;
                if (newProportion > 1)
                {
                    proportionCalc = (double)picture.Width / (double)c_rSize.Width;
                }
                else
                {
                    proportionCalc = (double)picture.Height / (double)c_rSize.Height;
                }

                cPic = proportionCalc * c_rSize.Width;
                bPic = proportionCalc * c_rSize.Height;

                ePic = (picture.Width - cPic) / 2d;
                dPic = (picture.Height - bPic) / 2d;

                destCoords = new System.Drawing.Rectangle(new System.Drawing.Point((int)ePic, (int)dPic), new System.Drawing.Size((int)cPic, (int)bPic));
                return (System.Drawing.Image)CropRegion((System.Drawing.Bitmap)p_pBox, destCoords);
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);
            }
            return null;
        }

        /// <summary>
        /// Copies cropArea of img into a new bitmap exactly cropArea's size, drawn at the origin in
        /// pixel units so the source rectangle maps one to one. If anything throws, such as a
        /// zero-size area rejected by the Bitmap constructor, the error is logged and the original
        /// image is returned cast to Bitmap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Bitmap CropBitmap(object img, System.Drawing.Rectangle cropArea)
        {
            try
            {
                System.Drawing.Bitmap bmpImage = new System.Drawing.Bitmap(cropArea.Width, cropArea.Height);
                System.Drawing.Graphics gPhoto = System.Drawing.Graphics.FromImage(bmpImage);
                System.Drawing.Rectangle cropSize = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new System.Drawing.Size(cropArea.Width, cropArea.Height));

                gPhoto.DrawImage((System.Drawing.Image)img, cropSize, cropArea, System.Drawing.GraphicsUnit.Pixel);

                return bmpImage;
            }
            catch (Exception ex)
            {
                PRIVIVEX.Debug.WriteExceptionToLogFile(ex);

                return (System.Drawing.Bitmap)img;
            }
        }

        /// <summary>
        /// Letterboxes the picture box image into a new 24-bit bitmap the size of the box. The
        /// image is scaled by the smaller of the width and height ratios so it fits whole, then
        /// centred along the other axis over white. A 200x100 box and a 400x400 image give percentW
        /// 0.5 and percentH 0.25, so the image draws at 100x100 with destX (200 - 100) / 2 = 50.
        /// Nothing is caught, so a missing image throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowScaledImage(ref System.Windows.Forms.PictureBox new_img)
        {
            System.Drawing.Bitmap bmp;
            int newWidth;
            int newHeight;
            System.Drawing.Image img;
            int sourceWidth;
            int sourceHeight;
            int sourceX;
            int sourceY;
            float nPercent;
            float percentW;
            float percentH;
            int destWidth;
            int destHeight;
            int destX;
            int destY;

            newWidth = new_img.Width;
            newHeight = new_img.Height;
            img = new_img.Image;
            sourceWidth = img.Width;
            sourceHeight = img.Height;
            sourceX = 0;
            sourceY = 0;
            destX = 0;
            destY = 0;

            nPercent = 0f;
            percentW = (float)newWidth / (float)sourceWidth;
            percentH = (float)newHeight / (float)sourceHeight;

            // A smaller percentH means height is the tighter constraint, leaving spare space
            // horizontally for destX to centre; otherwise destY centres vertically.
            if (percentH < percentW)
            {
                nPercent = percentH;
                // Convert.ToInt32 rounds the offset to the nearest integer, while the sizes below
                // are truncated by the int casts.
                destX = Convert.ToInt32((newWidth - sourceWidth * nPercent) / 2f);
            }
            else
            {
                nPercent = percentW;
                destY = Convert.ToInt32((newHeight - sourceHeight * nPercent) / 2f);
            }

            destWidth = (int)(sourceWidth * nPercent);
            destHeight = (int)(sourceHeight * nPercent);

            // Format24bppRgb has no alpha channel, so transparent source areas end up on the white
            // fill.
            bmp = new System.Drawing.Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            bmp.SetResolution(img.HorizontalResolution, img.VerticalResolution);

            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bmp);

            graphics.Clear(System.Drawing.Color.White);

            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            graphics.DrawImage(img,
                new System.Drawing.Rectangle(destX, destY, destWidth, destHeight),
                new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                System.Drawing.GraphicsUnit.Pixel);
            graphics.Dispose();

            new_img.Image = bmp;
        }

        /// <summary>
        /// Same letterbox scaling as ShowScaledImage, but for any Image and explicit dimensions,
        /// returning a newly created newWidth by newHeight bitmap that the caller then holds. c_img
        /// must be a System.Drawing.Image or the first cast throws; nothing here catches
        /// exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Image ScaleImageToSize(object c_img, int newWidth, int newHeight)
        {
            System.Drawing.Image sourceImage = (System.Drawing.Image)c_img;
            int sourceWidth;
            int sourceHeight;
            int sourceX;
            int sourceY;
            int destX;
            int destY;
            float nPercent;
            float percentW;
            float percentH;
            int destWidth;
            int destHeight;

            sourceWidth = sourceImage.Width;
            sourceHeight = sourceImage.Height;
            sourceX = 0;
            sourceY = 0;
            destX = 0;
            destY = 0;

            nPercent = 0f;
            percentW = (float)newWidth / (float)sourceWidth;
            percentH = (float)newHeight / (float)sourceHeight;

            if (percentH < percentW)
            {
                nPercent = percentH;
                destX = Convert.ToInt32((newWidth - sourceWidth * nPercent) / 2f);
            }
            else
            {
                nPercent = percentW;
                destY = Convert.ToInt32((newHeight - sourceHeight * nPercent) / 2f);
            }

            destWidth = (int)(sourceWidth * nPercent);
            destHeight = (int)(sourceHeight * nPercent);

            System.Drawing.Bitmap returnBitmap = new System.Drawing.Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            returnBitmap.SetResolution(sourceImage.HorizontalResolution, sourceImage.VerticalResolution);

            System.Drawing.Graphics graphScale = System.Drawing.Graphics.FromImage(returnBitmap);
            graphScale.Clear(System.Drawing.Color.White);
            graphScale.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphScale.DrawImage(sourceImage,
                                           new System.Drawing.Rectangle(destX, destY, destWidth, destHeight),
                                           new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                                           System.Drawing.GraphicsUnit.Pixel);
            graphScale.Dispose();
            return returnBitmap;
        }
        #endregion
    }
}
