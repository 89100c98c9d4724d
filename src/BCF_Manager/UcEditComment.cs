/*
 * Shows one comment's body text in an editable box beside its snapshot image, and turns keyboard
 * and focus actions into events that the hosting code handles. Assigning Comment resolves the
 * parent issue and whether the current user wrote the comment, then Load fills the text box and
 * picture and sets read-only mode. ReflowLayout places the picture from SnapshotImageWidth and
 * SnapshotImageRight and fits the text box into the space left of it. Saving, aborting and taking
 * snapshots are done by event subscribers; the control only raises the events and applies what
 * they return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;
using BcfManagerResources;
using Layout;


namespace BCF_Manager
{
	/// <summary>
	/// Shows the snapshot of a comment next to its editable text.
	/// </summary>
	public partial class UcEditComment : UserControl
	{
		#region Constructors
		/// <summary>
		/// Class constructor. 
		/// </summary>
		public UcEditComment()
		{
			// While this flag is set, ReflowLayout does nothing, so resizes raised by
			// InitializeComponent cannot lay out controls before InitializeLayout has read the
			// width and right offset from the designer layout.
			mIsInitializing = true;
			InitializeComponent();
			InitializeLayout();
			mIsInitializing = false;
		}
		#endregion


		#region Private Fields

		private bool mIsInitializing = true;

		private int mSnapshotImageWidth;

		private int mSnapshotImageRight;

		private CommentModel.Comment2 mComment;

		private IssueModel.Issue mParentIssue;

		private bool mIsCommentCreatedByCurrentUser;

		private Image mNewSnapshotImage;

		#endregion


		#region Public Properties

		#region SnapshotImageWidth

		/// <summary>
		/// Zero, negative and unchanged values are ignored, so only a real change triggers a
		/// reflow.
		/// </summary>
		public int SnapshotImageWidth {

			get { return mSnapshotImageWidth; }

			set {
				if (value <= 0)
					return;
				if (value == mSnapshotImageWidth)
					return;
				mSnapshotImageWidth = value;
				ReflowLayout();
			}

		} //SnapshotImageWidth

		#endregion


		#region SnapshotImageRight

		/// <summary>
		/// Unlike the width, zero is accepted here, meaning the picture sits flush with the right
		/// edge.
		/// </summary>
		public int SnapshotImageRight {

			get { return mSnapshotImageRight; }

			set {
				if (value < 0)
					return;
				if (value == mSnapshotImageRight)
					return;
				mSnapshotImageRight = value;
				ReflowLayout();
			}

		} //SnapshotImageRight 

		#endregion


		#region Comment

		internal CommentModel.Comment2 Comment {

			get { return mComment; }
			
			set {

				mComment = value;

				// A null comment clears the parent issue and the authorship flag, so Load then
				// shows empty text and the placeholder tile.
				mParentIssue = value == null ? null : value.GetParentIssue();
				mIsCommentCreatedByCurrentUser = false;

				if (mComment != null) {
					MarkupModels.UserRecord author = mComment.GetAuthor();
					// Edit rights come from authorship: the flag stays false when the comment has
					// no author record.
					if (author != null)
						mIsCommentCreatedByCurrentUser = author.GetId() == AppConfiguration.mDataModel.GetUserId();
				}

				// Load runs after both derived fields are set, because it reads the parent issue
				// and the authorship flag.
				Load();

			} //set

		} //Comment

		#endregion


		#region CommentEditText

		public string CommentEditText {

			get { return edCommentText.Text; }

		} //CommentEditText

		#endregion

		#endregion //Public Properties



		#region User Actions

		#region ShowLargeSnapshotClick

		/// <summary>
		/// Each event is stored in the control's shared Events list under its own static key
		/// object.
		/// </summary>
		private static readonly object EVENT_SHOW_LARGE_SNAPSHOT = new object();

		public event EditCommentShowLargeSnapshotEventHandler ShowLargeSnapshotClick {
			add { Events.AddHandler(EVENT_SHOW_LARGE_SNAPSHOT, value); }
			remove { Events.RemoveHandler(EVENT_SHOW_LARGE_SNAPSHOT, value); }
		}

		private void DoShowLargeSnapshot( Image comment )
		{
			EditCommentShowLargeSnapshotEventHandler handler = Events[EVENT_SHOW_LARGE_SNAPSHOT] as EditCommentShowLargeSnapshotEventHandler;
			if( handler == null )
				return;

			// Nothing is raised without an image, even when a handler is attached.
			if (comment != null) {
				handler(this, new EditCommentShowLargeSnapshotEventArgs(comment));
			}
				
		} //DoShowLargeSnapshot

		#endregion


		#region ShowViewpointInfoClick

		private static readonly object EVENT_SHOW_VIEWPOINT_INFO = new object();

		public event EventHandler ShowViewpointInfoClick {
			add { Events.AddHandler( EVENT_SHOW_VIEWPOINT_INFO, value ); }
			remove { Events.RemoveHandler( EVENT_SHOW_VIEWPOINT_INFO, value ); }
		}

		private void DoShowViewpointInfo()
		{
			EventHandler handler = Events[ EVENT_SHOW_VIEWPOINT_INFO ] as EventHandler;
			if( handler == null )
				return;
			handler( this, System.EventArgs.Empty );
		} //DoShowViewpointInfo

		#endregion


		#region TakeSnapshotClick
		
		private static readonly object EVENT_TAKE_SNAPSHOT = new object();

		public event EditCommentTakeSnapshotEventHandler TakeSnapshotClick {
			add { Events.AddHandler( EVENT_TAKE_SNAPSHOT, value ); }
			remove { Events.RemoveHandler( EVENT_TAKE_SNAPSHOT, value ); }
		}

		private void DoTakeSnapshot()
		{
			EditCommentTakeSnapshotEventHandler handler = Events[EVENT_TAKE_SNAPSHOT] as EditCommentTakeSnapshotEventHandler;
			if( handler == null )
				return;
			var args = new EditCommentTakeSnapshotEventArgs();
			// The handler reports success through IsHandled and passes the image back in
			// SnapshotImage; if IsHandled is false, the picture keeps its current image.
			handler( this, args );
			if( !args.IsHandled )
				return;

			mNewSnapshotImage = (Image)args.SnapshotImage;
			// The image is kept in mNewSnapshotImage so that the next Load can dispose of it after
			// switching the picture back to the comment's own snapshot.
			pictSnapshot.Image = mNewSnapshotImage;
		} //DoTakeSnapshot

		#endregion


		#region CommitCommentTextChanges

		private static readonly object EVENT_COMMIT_COMMENT_TEXT_CHANGES = new object();

		public event EventHandler SaveCommentTextChanges {
			add { Events.AddHandler(EVENT_COMMIT_COMMENT_TEXT_CHANGES, value); }
			remove { Events.RemoveHandler(EVENT_COMMIT_COMMENT_TEXT_CHANGES, value); }
		}

		private void DoCommitCommentTextChanges()
		{
			EventHandler handler = Events[EVENT_COMMIT_COMMENT_TEXT_CHANGES] as EventHandler;
			if( handler == null )
				return;
			handler( this, System.EventArgs.Empty );
		} //DoCommitCommentTextChanges

		#endregion


		#region AbortCommentTextEdit

		private static readonly object EVENT_ABORT_COMMENT_TEXT_EDIT = new object();

		public event EventHandler AbortCommentTextEdit {
			add { Events.AddHandler(EVENT_ABORT_COMMENT_TEXT_EDIT, value); }
			remove { Events.RemoveHandler(EVENT_ABORT_COMMENT_TEXT_EDIT, value); }
		}

		private void DoAbortCommentTextEdit()
		{
			EventHandler handler = Events[EVENT_ABORT_COMMENT_TEXT_EDIT] as EventHandler;
			if( handler == null )
				return;
			handler( this, System.EventArgs.Empty );
		} //DoAbortCommentTextEdit

		#endregion

		#endregion //User Actions



		#region Helpers


		#region Constants

		private const int BORDER_WIDTH = 2;

		#endregion


		#region Utility Methods
		
		protected void ReflowLayout()
		{
			if( mIsInitializing )
				return;

			NativeWindowMethods.SuspendRedraw( this );

			pictSnapshot.Width = mSnapshotImageWidth;
			// With the designer sizes (client width 564, width 176, right offset 0), Left = 564 -
			// 0 - 176 + 1 = 389.
			pictSnapshot.Left = ClientSize.Width - mSnapshotImageRight - mSnapshotImageWidth + 1;

			edCommentText.Left = 2;
			edCommentText.Top = lblCommentLabel.Bottom + 8;
			// The text box ends 4 px short of the picture: 389 - 4 = 385 wide, starting at x = 2.
			edCommentText.Width = pictSnapshot.Left - 4;
			// With the label bottom at 13, Top = 21 and Height = 105 - 21 - 3 = 81, so the box
			// ends just above the picture's bottom.
			int h = ( pictSnapshot.Height - edCommentText.Top - 3 );
			edCommentText.Height = h;

			NativeWindowMethods.ResumeRedraw( this );
		} //ReflowLayout

		#endregion 


		#region InitializeLayout

		private void InitializeLayout()
		{
			mSnapshotImageWidth = pictSnapshot.Width;
			// The right offset is read from the designer layout, which is 564 - 564 = 0 there.
			mSnapshotImageRight = ClientSize.Width - pictSnapshot.Right;
			Localize();
			// Load runs here with no comment, so the box starts empty and read-only and the
			// picture shows the placeholder tile.
			Load();
		} //InitializeLayout

		#endregion


		#region Localize

		public void Localize() 
		{
			lblCommentLabel.Text = PRIVIVEX.Localization.GetText( AppConfiguration.GUI_LBL_COMMENT );
		} //Localize

		#endregion


		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ReflowLayout();
		} //OnResize

		#endregion


		#region OnPaintBackground

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// The text box has no border of its own, so one is drawn 2 px outside it; with the
			// sizes above the rectangle is (0, 19, 389, 84).
			e.Graphics.DrawRectangle(
				SystemPens.ControlLight,
				edCommentText.Left - BORDER_WIDTH,
				edCommentText.Top - BORDER_WIDTH,
				edCommentText.Width + BORDER_WIDTH + BORDER_WIDTH,
				edCommentText.Height + BORDER_WIDTH + 1 );
		} //OnPaintBackground

		#endregion


		#region EditCommentControl_DoubleClick

		void EditCommentControl_DoubleClick(object c, System.EventArgs e)
		{
			// A double-click on the picture is raised as this control's own DoubleClick.
			OnDoubleClick(e);
		} //EditCommentControl_DoubleClick

		#endregion


		#region edCommentText_TextChanged

		void edCommentText_TextChanged(object c, System.EventArgs e)
		{
			// Load and the Escape branch set Modified back to false after they assign Text, so
			// only user typing leaves it true.
			edCommentText.Modified = true;
		} //edCommentText_TextChanged

		#endregion


		#region edCommentText_LostFocus

		void edCommentText_LostFocus(object c, System.EventArgs e)
		{
			if( !edCommentText.Modified )
				return;
			// Clearing Modified after the commit stops a later focus loss from raising the commit
			// a second time for the same text.
			DoCommitCommentTextChanges();
			edCommentText.Modified = false;
		} //edCommentText_LostFocus

		#endregion


		#region edCommentText_KeyDown

		void edCommentText_KeyDown(object c, KeyEventArgs e)
		{
			UndoUserChanges( c,e );
		} //edCommentText_KeyDown

		#endregion


		#region edCommentText_KeyUp

		void edCommentText_KeyUp(object c, KeyEventArgs e)
		{
		} //edCommentText_KeyUp

		#endregion


		#region UndoUserChanges

		/// <summary>
		/// Escape restores the comment text we were given and aborts the edit,
		/// Return commits the edited text.
		/// </summary>
		private void UndoUserChanges(object c, KeyEventArgs e)
		{
			switch( e.KeyCode ) {

			case Keys.Escape:
				// With Ctrl, Alt or Shift held, Escape is not handled here.
				if( e.Control || e.Alt || e.Shift )
					break;
				if( edCommentText.Modified ) {
					// The text is restored from the comment's stored body, so all typed changes
					// are dropped, and the caret is moved to the end.
					string text = mComment == null? string.Empty : mComment.GetBodyText();
					edCommentText.Text = text;
					edCommentText.Modified = false;
					edCommentText.Select( edCommentText.Text.Length, 0 );
				}
				e.Handled = true;
				// The abort is raised even when nothing was modified.
				DoAbortCommentTextEdit();
				break;

			case Keys.Return:
				// A modified Return is left to the text box, which accepts returns, so line breaks
				// can still be typed.
				if( e.Control || e.Alt || e.Shift )
					break;
				// A plain Return commits even when the text is unchanged, and SuppressKeyPress
				// keeps it from inserting a newline.
				DoCommitCommentTextChanges();
				edCommentText.Modified = false;
				e.SuppressKeyPress = true;
				e.Handled = true;
				break;
			}
		} //UndoUserChanges

		#endregion


		#region Load

		private void Load()
		{
			string text = string.Empty;
			// The placeholder tile stays in the picture unless a snapshot is found and decoded.
			Image snapShotImage = (Image)Resources.Image_CommentTileEmpty;
			bool isEditAllowed;

			if( mComment != null && mParentIssue != null ) {

				text = mComment.GetBodyText();

				{

					AttachmentLibrary.Viewpoint2 viewpoint = mComment.GetViewpoint();

					if( viewpoint != null && viewpoint.HasSnapshot() ) {

						Media2.ByteBuffer snapshotData = viewpoint.GetSnapshot();

						if( snapshotData != null ) {

							try{

								byte[] snapshot;
								uint snapshotSize;

								snapshotSize = snapshotData.GetSize();
								// The snapshot is copied into a managed array of the reported size
								// before it is converted to an image; if any step throws, the
								// placeholder is kept.
								snapshot = new byte[ snapshotSize ];
								snapshotData.CopyTo( snapshot, snapshotSize );
								snapShotImage = (Image)AppConfiguration.BytesToImage( snapshot ); 

							} catch( Exception ){
							}
						}
					}
				}
			}

			// Comment is dereferenced only after the authorship flag, which is false whenever
			// there is no comment, so with no comment the short circuit skips HasAction.
			isEditAllowed =
				mIsCommentCreatedByCurrentUser
				&& Comment.HasAction( IssueOperationCatalog.IssueOperation.operationCommentActionEdit );

			edCommentText.Text = text;
			edCommentText.Modified = false;
			pictSnapshot.Image = snapShotImage;
			// The box is read-only unless the user wrote the comment and the comment offers the
			// edit action.
			edCommentText.ReadOnly = !isEditAllowed;

			// The image from the last TakeSnapshot is disposed only after the picture has been
			// given the reloaded image, so the picture never holds a disposed image.
			if (mNewSnapshotImage != null) {

				mNewSnapshotImage.Dispose();
				mNewSnapshotImage = null;
			}
		} //Load

		#endregion
		#endregion //Helpers
	} //UcEditComment
} //BCF_Manager
