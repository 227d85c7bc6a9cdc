/*
 * Shows a modal progress dialog that runs a supplied job once the dialog becomes visible, and lets
 * that job report progress, warnings and a cancel request back to the dialog. start sets the
 * counters and blocks in ShowDialog. visChanged then queues the stored Runnable through
 * doRunAsync. While the job runs, setSubTitle, next and warn move their work onto the UI thread by
 * wrapping it in the nested Runnable classes when called from another thread. The job polls
 * isCanceled and calls done, which closes the dialog and lets start dispose it. m_count, m_total,
 * m_canceled and m_ignoreKeys are shared by all of these paths.
 */
using System;
using java.lang;
using java.util;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.view;

namespace com.elrevia.starteam.gui
{
   public partial class ProgressMeter : System.Windows.Forms.Form, OperationControl
   {
      private const System.String ONE_SPACE_STRING = " "; //$NON-NLS-1$
      private const System.String EMPTY_STRING = ""; //$NON-NLS-1$
      private const System.String EOL_N = "\n"; //$NON-NLS-1$
      private System.Windows.Forms.Label descriptionField;
      private System.Windows.Forms.ProgressBar progressBar;
      private System.Windows.Forms.Label countField;
      private System.Windows.Forms.Button cancelButton;
      /// <summary>
      /// Created in the constructor with this form as its argument; Dispose sets it to null, so
      /// getErrorHandler returns null after disposal.
      /// </summary>
      private ErrorHandlerImpl m_handler;
      /// <summary>
      /// Upper bound for the bar and for the count label; start replaces the constructor's default
      /// of 100 with the caller's total.
      /// </summary>
      private int m_total;
      private int m_count;
      /// <summary>
      /// Set by the Cancel button, by Esc, or by a cancel answer in performWarn; it is only read
      /// through isCanceled and is cleared again by each start.
      /// </summary>
      private bool m_canceled;
      private System.Windows.Forms.IWin32Window m_owner;
      /// <summary>
      /// Holds the warning type keys the user answered with IGNORE_ALL; performWarn returns early
      /// for any key found here, and start empties it.
      /// </summary>
      private Hashtable m_ignoreKeys;
      /// <summary>
      /// The job passed to start; visChanged sets it back to null after queuing it, so a later
      /// visibility change does not run it again.
      /// </summary>
      private Runnable m_runner;
      private System.Windows.Forms.Label subtitle;
      private FormLayoutEngine layoutEngine = new FormLayoutEngine();
      private System.ComponentModel.Container components = null;

      public ProgressMeter()
      {
         m_handler = new ErrorHandlerImpl(this);
         m_total = 100;
         m_count = 1;
         m_canceled = false;
         m_owner = null;
         m_ignoreKeys = new Hashtable();
         m_runner = null;
         this.subtitle = null;

         InitializeComponent();
         // Layout rules relative to the form and to other controls, stacked from the top:
         // subtitle, description, count label, then bar; for example, countField.top =
         // descriptionField.bottom + 12. The Cancel button stays 6 pixels above the form's bottom
         // edge.
         System.String constraints = "subtitle.left=form.left+6, subtitle.top=form.top+6, subtitle.right=form.right-6, descriptionField.left=form.left+6, descriptionField.top=subtitle.bottom+6, descriptionField.right=form.right-6,cancelButton.left=progressBar.center, cancelButton.bottom=form.bottom-6, countField.right=form.right-6, countField.top=descriptionField.bottom+12, countField.left=form.left+6,progressBar.left=form.left+6, progressBar.right=form.right-6, progressBar.top=countField.bottom+6"; //$NON-NLS-1$
         this.layoutEngine.setConstraints(constraints);
         this.layoutEngine.SetEnabled(this, true);
         System.String tabOrder = "subtitle, descriptionField, countField, progressBar, cancelButton";
         TabOrder.setTabOrder(tabOrder, this);
         // With the Cancel button set as the form's CancelButton, pressing Esc clicks it, so Esc
         // also sets m_canceled through cancelClicked.
         CancelButton = cancelButton;
         Icon = UIDefaults.getDefaultTormeLinIcon();
         UIDefaults.configureAsDialog(this);
         this.cancelButton.Click += new System.EventHandler(this.cancelClicked);
      }

      /// <summary>
      /// Only raises the flag; the dialog stays open until the running job sees isCanceled and
      /// calls done.
      /// </summary>
      private void cancelClicked(System.Object sender, System.EventArgs e)
      {
         m_canceled = true;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
               components.Dispose();

            m_handler = null;
         }

         base.Dispose(disposing);
      }


      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.descriptionField = new System.Windows.Forms.Label();
         this.progressBar = new System.Windows.Forms.ProgressBar();
         this.countField = new System.Windows.Forms.Label();
         this.cancelButton = new System.Windows.Forms.Button();
         this.subtitle = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // descriptionField
         // 
         this.descriptionField.Location = new System.Drawing.Point(16, 24);
         this.descriptionField.Name = "descriptionField";
         this.descriptionField.Size = new System.Drawing.Size(328, 24);
         this.descriptionField.TabIndex = 0;
         this.descriptionField.Text = "name";
         // 
         // progressBar
         // 
         this.progressBar.Location = new System.Drawing.Point(16, 104);
         this.progressBar.Name = "progressBar";
         this.progressBar.Size = new System.Drawing.Size(328, 16);
         this.progressBar.TabIndex = 1;
         // 
         // countField
         // 
         this.countField.Location = new System.Drawing.Point(272, 80);
         this.countField.Name = "countField";
         this.countField.Size = new System.Drawing.Size(72, 16);
         this.countField.TabIndex = 2;
         this.countField.Text = "0 of 0";
         this.countField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // cancelButton
         // 
         this.cancelButton.Location = new System.Drawing.Point(128, 160);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(96, 32);
         this.cancelButton.TabIndex = 3;
         this.cancelButton.Text = "Cancel";
         // 
         // subtitle
         // 
         this.subtitle.Location = new System.Drawing.Point(0, 0);
         this.subtitle.Name = "subtitle";
         this.subtitle.Size = new System.Drawing.Size(328, 16);
         this.subtitle.Visible = false;
         // 
         // ProgressMeter
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(384, 126);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.countField);
         this.Controls.Add(this.progressBar);
         this.Controls.Add(this.descriptionField);
         this.Controls.Add(this.subtitle);
         this.Name = "ProgressMeter";
         this.Text = "Progress Meter";
         this.ResumeLayout(false);

      }
      #endregion

      //--------------------ProgressMeter implementation
      public virtual void setSubTitle(System.String subtitle)
      {
         // When called from a worker thread, the call is wrapped in a Runnable and posted to the
         // UI thread; it returns at once without waiting for the label to change.
         if (this.InvokeRequired)
         {
            Runnable r = new SetSubTitleRunnable(this, subtitle);
            BeginInvoke(new RunnableDelegate(this.doRunAsync), new System.Object[] { r });
            return;
         }

         performSetSubTitle(subtitle);
         // DoEvents repaints the form and handles a pending Cancel click while the caller keeps
         // the UI thread busy.
         pumpEvents();
      }

      public virtual void performSetSubTitle(System.String subtitle)
      {
         this.subtitle.Visible = true;
         this.subtitle.Text = subtitle;
      }

      public virtual void setOwner(System.Windows.Forms.IWin32Window owner)
      {
         m_owner = owner;
      }

      public virtual bool isCanceled()
      {
         return m_canceled;
      }

      public virtual void start(System.String caption, int total, Runnable runner)
      {
         // Resets all per-run state, so a second start on the same instance does not keep ignored
         // keys, cancel state or counts from an earlier run.
         m_ignoreKeys.clear();
         m_runner = runner;
         Text = caption;

         m_total = total;
         m_count = 0;
         m_canceled = false;

         if (m_owner == null)
         {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         }
         else
         {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         }

         // Remember this because it's the minimum.
         MinimumSize = Size;

         // ShowDialog below blocks this call until the form closes; the job can only start from
         // this handler, once the form is visible.
         this.VisibleChanged += new System.EventHandler(this.visChanged);
         ShowDialog(m_owner);
         // Runs once the dialog has closed, normally after done, so each instance is shown only
         // once.
         Dispose();
      }

      private void visChanged(System.Object sender, System.EventArgs e)
      {
         if (sender is ProgressMeter)
         {
            ProgressMeter meter = (ProgressMeter)sender;
            if (meter.isVisible() && m_runner != null)
            {
               Runnable runner = m_runner;
               m_runner = null;
               // Posting instead of calling directly lets the VisibleChanged event finish, so the
               // dialog is drawn before the job starts.
               meter.BeginInvoke(new RunnableDelegate(this.doRunAsync), new System.Object[] { runner });
            }
         }
      } //end visChanged

      public virtual void next(System.String name)
      {
         if (this.InvokeRequired)
         {
            Runnable r = new NextRunnable(this, name);
            BeginInvoke(new RunnableDelegate(this.doRunAsync), new System.Object[] { r });
            return;
         }

         performNext(name);
         pumpEvents();
      }

      private void performNext(System.String name)
      {
         // The count goes up before it is shown: with total 5, the first next shows 1 on the bar
         // and in the "1 of 5" style label, and the fifth shows 5.
         ++m_count;
         descriptionField.Text = name;
         progressBar.Minimum = 0;
         progressBar.Value = m_count;
         progressBar.Maximum = m_total;
         ButtonFactory.configureLabel(this.countField, Res.getActionInfo(ResIDs.PROGRESS_COUNT_LABEL_ACTION), new System.Object[] { new java.lang.Integer(m_count), new java.lang.Integer(m_total) });
      }

      public virtual void reportNotDone(System.String message)
      {
         // Builds a new handler bound to m_owner rather than using m_handler, so the warning
         // appears over the owner window and not over this meter.
         ErrorHandlerImpl handler = new ErrorHandlerImpl(m_owner);
         UserInput.showWarning(handler, message);
      }

      public virtual void done()
      {
         // Closing ends the ShowDialog call in start; m_owner is cleared only when the form was
         // visible.
         if (isVisible())
         {
            Close();
            m_owner = null;
         }
      }

      public virtual void userCancled()
      {
         m_canceled = true;
      }

      public virtual bool isVisible()
      {
         return Visible;
      }

      public virtual void warn(System.String typeKey, System.String subject, System.String message)
      {
         if (this.InvokeRequired)
         {
            Runnable r = new WarnRunnable(this, typeKey, subject, message);
            BeginInvoke(new RunnableDelegate(this.doRunAsync), new System.Object[] { r });
            return;
         }

         performWarn(typeKey, subject, message);
      }

      public delegate void RunnableDelegate(Runnable r);
      
      private void performWarn(System.String typeKey, System.String subject, System.String message)
      {
         // A key the user chose to ignore suppresses every later warning with the same key for the
         // rest of this run.
         if (m_ignoreKeys.@get(typeKey) != null) return;

         // True when the last item has been reached (for example count 5 of total 5); at that
         // point only OK is offered, because there is nothing left to ignore or cancel.
         bool lastOne = (m_count == m_total);
         MessageComponent dialog = new MessageComponent();
         ErrorHandlerOption[] options = null;
         int defaultOption = 0;
         int escOption = 0;

         if (lastOne)
         {
            defaultOption = 0;
            options = new ErrorHandlerOption[]
            {
               ErrorHandlerOption.OK
            };
         }
         else
         {
            // Index 2 picks CANCEL in the three-option array as the default, while escOption stays
            // 0, which picks OK.
            defaultOption = 2;
            options = new ErrorHandlerOption[]
            {
               ErrorHandlerOption.OK,
               ErrorHandlerOption.IGNORE_ALL,
               ErrorHandlerOption.CANCEL
            };
         }

         System.String message_ = Res.formatKey(ResIDs.PROGRESS_DIALOG_QUESTION_MSG, new System.Object[] { subject, message });
         int severity = 3;
         System.String title = ApplicationName.getName();
         TextArea textArea = new TextArea();
         textArea.Text = message_;

         ErrorHandlerOption result = dialog.show(this, severity, title, textArea, options, escOption, defaultOption);
         // A null result or any answer other than OK or IGNORE_ALL counts as a cancel; OK just
         // lets the job continue.
         if (result == null)
         {
            userCancled();
         }
         else if (result == ErrorHandlerOption.IGNORE_ALL)
            m_ignoreKeys.put(typeKey, typeKey);
         else if (result == ErrorHandlerOption.OK)
         {
            return;
         }
         else
         {
            userCancled();
         }
      } //end performWarn

      public virtual ErrorHandler getErrorHandler()
      {
         return m_handler;
      }

      /// <summary>
      /// Waits 50 ms at a time until the form is visible; the lock object is local, so nothing
      /// pulses it and each wait lasts the full timeout.
      /// </summary>
      public virtual void waitForVisible()
      {
         System.Object locker = new System.Object();
         while (!isVisible())
         {
            {
               System.Object tempObject2;
               tempObject2 = locker;
               System.Threading.Monitor.Enter(tempObject2);
               try
               {
                  System.Threading.Monitor.Wait(locker, 50);
               }
               catch (System.Threading.ThreadInterruptedException)
               {
               }
               finally
               {
                  System.Threading.Monitor.Exit(tempObject2);
               }
            }
         }
      }

      private void pumpEvents()
      {
         System.Windows.Forms.Application.DoEvents();
      }

      /// <summary>
      /// Each nested Runnable stores its call's arguments so the matching perform method can be
      /// called on the UI thread later.
      /// </summary>
      public class SetSubTitleRunnable : Runnable
      {
         private ProgressMeter meter;
         public readonly System.String subtitle;
         public virtual void run()
         {
            meter.performSetSubTitle(subtitle);
         }
         public SetSubTitleRunnable(ProgressMeter meter, System.String subtitle)
         {
            this.meter = meter;
            this.subtitle = subtitle;
         }
      }

      public class NextRunnable : Runnable
      {
         private ProgressMeter meter;
         public readonly System.String name;
         public virtual void run()
         {
            meter.performNext(name);
         }
         public NextRunnable(ProgressMeter meter, System.String name)
         {
            this.meter = meter;
            this.name = name;
         }
      }

      public class WarnRunnable : Runnable
      {
         private ProgressMeter meter;
         public readonly System.String message;
         public readonly System.String subject;
         public readonly System.String typeKey;
         public virtual void run()
         {
            meter.performWarn(typeKey, subject, message);
         }
         public WarnRunnable(ProgressMeter meter, System.String typeKey, System.String subject, System.String message)
         {
            this.meter = meter;
            this.typeKey = typeKey;
            this.subject = subject;
            this.message = message;
         }
      }
   }
}
