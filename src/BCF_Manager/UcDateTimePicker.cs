/*
 * Wraps a date picker and a clear button so that a deadline can be read and written as whole days
 * since 1 January 1970, with 0 meaning no deadline. The picker is blank when both its CustomFormat
 * and Text are empty, and IsAValidDate treats only text that parses with DATE_FORMAT as a date.
 * Entering the picker, clicking it or a valid value change reapplies the format, refreshes the
 * clear button and raises DateUpdated with the current day count.
 */
namespace BCF_Manager
{
    using System;
    using System.Windows.Forms;
    using System.Globalization;
    using App.Configuration;
    using Buttons;
    using IconResources;

    public sealed partial class UcDateTimePicker : UserControl
    {
        /// <summary>
        /// Sent as the EventArgs of DateUpdated, so subscribers must cast e to read DaysSinceEpoch.
        /// </summary>
        public class DateUpdatedEventArgs : EventArgs
        {
            public readonly int DaysSinceEpoch;

            public DateUpdatedEventArgs( int days )
            {
                DaysSinceEpoch = days;
            }
        }

        public EventHandler DateUpdated;

        private readonly string DATE_FORMAT = AppConfiguration.DATE_DMY_FORMAT;

        /// <summary>
        /// Keeps the seconds passed through the int casts and sums below within int range.
        /// </summary>
        private readonly DateTime MAX_DATE_TIME = new DateTime( 2038, 1, 18 );

        private readonly DateTime MIN_DATE_TIME = new DateTime( 1970, 1, 1 );

        /// <summary>
        /// Creates an instance of the <see cref="UcDateTimePicker"/> class.
        /// </summary>
        public UcDateTimePicker( )
        {
            InitializeComponent( );

            IconHelper.ApplyButtonImages( new ButtonItem[]
            {
                new ButtonItem( btnClearDeadline, "Clear deadline" )
            } );

            // Replaces the Short format set in the designer, so that an empty CustomFormat can
            // hold the picker blank.
            dtpDeadline.Format = DateTimePickerFormat.Custom;
            dtpDeadline.MaxDate = MAX_DATE_TIME;
            dtpDeadline.MinDate = MIN_DATE_TIME;

            // The control starts without a deadline, so GetDeadLineInDays returns 0 until a date
            // is chosen.
            ResetDeadline( );
        }

        public void SetEnabled( bool enabled )
        {
            dtpDeadline.Enabled = enabled;
            btnClearDeadline.Enabled = enabled;
        }

        public void Reset( )
        {
            ResetDeadline( );
        }

        public int GetDeadLineInDays( )
        {
            if( IsAValidDate( ) == false )
            {
                return 0;
            }

            DateTime dt = dtpDeadline.Value;

            // Date drops the time of day, so 10 January 1970 15:00 gives 9 days rather than 9.6.
            TimeSpan deadlineInDays = dt.Date - MIN_DATE_TIME;

            // The cast applies to TotalSeconds before the integer division by the seconds per day.
            return ( int )deadlineInDays.TotalSeconds / AppConfiguration.iSecondsInADay;
        }

        public void SetDeadLineInDays( int deadLineInDays )
        {
            // Zero or a negative count clears the picker, and ResetClearButtonState then disables
            // the clear button because the text is empty.
            if( deadLineInDays <= 0 )
            {
                ResetDeadline( );
                ResetClearButtonState( );
                return;
            }

            // The format is set before Value so that the resulting text parses in IsAValidDate.
            dtpDeadline.CustomFormat = DATE_FORMAT;
            DateTime newDate = MIN_DATE_TIME;
            newDate = newDate.AddSeconds( deadLineInDays * AppConfiguration.iSecondsInADay );
            dtpDeadline.Value = newDate;
            dtpDeadline.Checked = true;

            SetEnabled( true );
        }

        /// <summary>
        /// Restores the deadline control to its original state.
        /// </summary>
        private void ResetDeadline( )
        {
            dtpDeadline.CustomFormat = String.Empty;
            dtpDeadline.Text = String.Empty;
        }

        private void BtnClearDeadline_Click( object sender, EventArgs e )
        {
            ResetDeadline( );

            if( DateUpdated != null )
            {
                // After ResetDeadline the text is empty, so subscribers receive 0.
                DateUpdated( this, new DateUpdatedEventArgs( GetDeadLineInDays( ) ) );
            }
        }

        private void DtpDeadline_DropDown( object sender, EventArgs e )
        {
            // Only the exact minimum date is replaced, so the calendar opens on today rather than
            // on 1970.
            if( dtpDeadline.Value == MIN_DATE_TIME )
            {
                dtpDeadline.Value = DateTime.Now;
            }
        }

        private void ResetClearButtonState( )
        {
            btnClearDeadline.Enabled = IsAValidDate( );
        }

        private void DtpDeadline_Enter( object sender, EventArgs e )
        {
            dtpDeadline.CustomFormat = DATE_FORMAT;

            ResetClearButtonState( );

            if( DateUpdated != null )
            {
                // Raised even while the picker is still blank, in which case the count is 0.
                DateUpdated( this, new DateUpdatedEventArgs( GetDeadLineInDays( ) ) );
            }
        }

        private void DtpDeadline_MouseDown( object sender, MouseEventArgs e )
        {
            dtpDeadline.CustomFormat = DATE_FORMAT;

            ResetClearButtonState( );

            if( DateUpdated != null )
            {
                DateUpdated( this, new DateUpdatedEventArgs( GetDeadLineInDays( ) ) );
            }
        }

        private bool IsAValidDate( )
        {
            if( dtpDeadline.Text == String.Empty )
            {
                return false;
            }

            DateTime dt;

            return DateTime.TryParseExact( dtpDeadline.Text, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt );
        }

        private void DtpDeadline_Changed( object sender, EventArgs e )
        {
            ResetClearButtonState( );

            // Unlike the Enter and MouseDown handlers, a change that leaves the text blank or
            // unparseable raises no event.
            if( IsAValidDate( ) == false || DateUpdated == null )
            {
                return;
            }

            DateUpdated( this, new DateUpdatedEventArgs( GetDeadLineInDays( ) ) );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing == true
            && components != null )
            {
                components.Dispose( );
            }

            base.Dispose( disposing );
        }
    }
}
