/*
 * Saves the project MRU list into a registry key, sizes a combo box's drop-down list to fit its
 * widest item, and reads an integer code out of an object's text. SaveProjectFilters takes the key
 * as an object and writes one numbered group of values per list entry. Value names are built from
 * sApplicationPrefixSettings, a string from GetLocalizedString and a 1-based slot number.
 * LayoutItems and ParseExceptionCode share no state with it or with each other.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComboBoxStyling;
using IssueLists;
using Microsoft.Win32;

namespace App.Configuration
{
	internal partial class AppConfiguration
	{
		/// <summary>
		/// The argument must be a RegistryKey, or the cast throws InvalidCastException. Slot
		/// numbers are 1-based, so the entry at list position 0 gets names ending in "1" and
		/// position 2 gets "3".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SaveProjectFilters(object c)
		{
			RegistryKey key = (RegistryKey)c;
			// Clears slots 1 to MAX_MRU_PROJECT before any writing. A slot whose entry has left
			// the list then keeps none of its old values under these names. Passing false makes a
			// value that is already missing a no-op instead of an exception.
			for (int num = 0; num < MAX_MRU_PROJECT; num++)
			{
				string index = Convert.ToString(num + 1);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(82892) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(82934) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(82978) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83030) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83080) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83130) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83180) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83234) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83284) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83342) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83414) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83462) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83520) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83570) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83618) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83672) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83726) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83776) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83868) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(83986) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(84042) + index, false);
				key.DeleteValue(sApplicationPrefixSettings + GetLocalizedString(84148) + index, false);
			}
			// Only slots up to MRUs_Project.Count are written, so a list shorter than before
			// leaves the higher slots empty for the names deleted above. RegistryKey.SetValue
			// throws on a null value, so each string field read here must be non-null.
			for (int num2 = 0; num2 < MRUs_Project.Count; num2++)
			{
				string index = Convert.ToString(num2 + 1);
				CurrentProjectEntry mru = MRUs_Project[num2];
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(82892) + index, mru.sService);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(82934) + index, mru.sUsername);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(82978) + index, mru.sRefreshToken);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83030) + index, mru.sProjectName);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83080) + index, mru.sProjectGuid);
				// Booleans are stored as the ints 1 and 0, which SetValue writes as DWORD values.
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83130) + index, mru.bShowActive ? 1 : 0);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83180) + index, mru.bShowResolved ? 1 : 0);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83234) + index, mru.bShowClosed ? 1 : 0);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83284) + index, mru.bShowToApprove ? 1 : 0);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83342) + index, mru.bHideInvisibleForAll ? 1 : 0);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83414) + index, mru.iAreaFilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83462) + index, mru.iMilestoneFilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83520) + index, mru.iLabelFilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83570) + index, mru.iTypeFilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83618) + index, mru.iCustom1FilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83672) + index, mru.iCustom2FilterIndex);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83726) + index, mru.sAssignedToFilterEmail);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83776) + index, mru.sCreatedByFilterEmail);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83824) + index, mru.sApprovalFilterEmail);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83868) + index, mru.iPriorityFilterIdx);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83924) + index, mru.priorityFilterOperator);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(83986) + index, mru.iFilterFavoriteIdx);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(84042) + index, mru.iDeadlineFilter);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(84086) + index, mru.deadlineFilterOperator);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(84148) + index, mru.sSessionId);
				key.SetValue(sApplicationPrefixSettings + GetLocalizedString(84196) + index, mru.bIsBcfApiService ? 1 : 0);
			}
		}

		/// <summary>
		/// Finds the widest rendered item text in the combo box's font and sets DropDownWidth to
		/// that width plus 20. The parameter e is a minimum width. For example, e = 0 with items
		/// measuring 35 and 80 gives 100, and e = 120 gives 140. On an empty item list the result
		/// is e + 20. Only the DropDownWidth property changes; the ref parameter is never
		/// reassigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LayoutItems(ref FlatComboBox c, int e = 0)
		{
			int num = e;
			foreach (object item in c.Items)
			{
				// A LabeledEntry is measured by its Label. Any other item is measured by its
				// ToString() text.
				LabeledEntry entry = item as LabeledEntry;
				Size size = (entry != null)
					? TextRenderer.MeasureText(entry.Label, c.Font)
					: TextRenderer.MeasureText(item.ToString(), c.Font);
				int num2 = size.Width;
				if (num2 > num)
				{
					num = num2;
				}
			}
			c.DropDownWidth = num + 20;
		}

		/// <summary>
		/// Runs srxExceptionCode over c.ToString() and converts the first capture group to an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ParseExceptionCode(object c)
		{
			// Any exception becomes -1. This covers a null argument, a capture group that is not a
			// number, and a value too large for Int32. For example, a capture of "42" returns 42,
			// while "99999999999" overflows and returns -1.
			try
			{
				Match match = srxExceptionCode.Match(c.ToString());
				if (match.Success)
				{
					return Convert.ToInt32(match.Groups[1].Value);
				}
			}
			catch (Exception)
			{
			}
			// Also the result when the pattern does not match.
			return -1;
		}
	}
}
