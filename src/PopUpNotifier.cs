/*
 * A small user control that shows one line of text and hides itself three seconds after each time
 * it becomes visible. Becoming visible starts a new Windows Forms timer, and that timer's tick
 * stops and disposes it, then sets Visible to false. The timer is kept in a static field shared by
 * all instances, so the field holds only the most recently started timer.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Modbus_Tool
{
    public class PopUpNotifier : UserControl
    {
        public static System.Windows.Forms.Timer timer;

        public PopUpNotifier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text goes straight to the label, which is 320 pixels wide with AutoEllipsis, so a long
        /// message is cut short with an ellipsis.
        /// </summary>
        public string PopupText
        {
            get { return messageLbl.Text; }
            set { messageLbl.Text = value; }
        }

        private void PopUpNotifier_Load(object sender, System.EventArgs e)
        {
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // Stops and frees the timer that ticked, not the shared field, which a later showing
            // may have replaced, so the tick fires only once per showing.
            var ticked = (System.Windows.Forms.Timer)sender;
            ticked.Stop();
            ticked.Dispose();
            Visible = false;
        }

        private void PopUpNotifier_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                timer = new System.Windows.Forms.Timer();
                // Showing the control again before this fires starts a second countdown, and the
                // earlier timer still hides the control when it ticks.
                timer.Interval = 3000;
                timer.Tick += new System.EventHandler(this.timer_Tick);
                timer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.messageLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // messageLbl
            //
            this.messageLbl.AutoEllipsis = true;
            this.messageLbl.Location = new System.Drawing.Point(13, 13);
            this.messageLbl.Name = "messageLbl";
            this.messageLbl.Size = new System.Drawing.Size(320, 15);
            this.messageLbl.TabIndex = 0;
            this.messageLbl.Text = "Information Message";
            //
            // PopUpNotifier
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.VisibleChanged += new System.EventHandler(this.PopUpNotifier_VisibleChanged);
            this.BackColor = System.Drawing.Color.OldLace;
            this.Controls.Add(this.messageLbl);
            this.Name = "PopUpNotifier";
            this.Size = new System.Drawing.Size(350, 42);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLbl;
    }
}
