using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalveLor.Kelp.ClassBase {
    /// <summary>
    /// Abstract class for BlockViewer
    /// </summary>
    public abstract class BasicViewer : Interface.IKelpViewer, IDisposable {
        /// <summary>
        /// Constructor with initial value
        /// </summary>
        /// <param name="name">View name</param>
        /// <param name="guid"></param>
        protected BasicViewer(string name, Guid guid) {
            // Name and ID are fixed at construction; no setters are exposed.
            this.name = name;
            this.guid = guid;
        }

        private string name;
        public string Name { get { return name; } }

        private Guid guid;
        public Guid ID { get { return guid; } }

        /// <summary>
        /// Pass the block to the view and returns the result
        /// </summary>
        /// <param name="block">Passed block</param>
        /// <returns>How the block visualized</returns>
        public abstract bool ShowBlock(Block block);

        /// <summary>
        /// Control object that will be destroyed by parent object.
        /// So, in another thread, reference result of this method.
        /// </summary>
        protected Control ctrl;

        /// <summary>
        /// Returns control to integrate into application
        /// </summary>
        /// <returns>controle</returns>
        public abstract Control GetControl();

        /// <summary>
        /// Control prepared
        /// </summary>
        public bool ControlPrepared {
            get {
                // True only once GetForm or a subclass has stored a control; it is cleared again
                // when the form closes or on Dispose.
                return ctrl != null;
            }
        }

        /// <summary>
        /// Expanded from Control which returns the instance of the controle
        /// </summary>
        /// <returns>Form</returns>
        public virtual Form GetForm() {
            // The form is built once and reused until it closes, after which the next call builds
            // a new one.
            if (form == null) {
                ctrl = GetControl();
                // If GetControl returns null, no form is made and null is returned.
                if (ctrl != null) {
                    form = new System.Windows.Forms.Form();
                    form.Text = Name;
                    // The form is sized from the control before Fill docking takes over its
                    // layout.
                    form.ClientSize = this.ctrl.Size;
                    this.ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
                    form.Controls.Add(ctrl);
                    // Closing the form disposes it together with the control, so both references
                    // are dropped and listeners are told.
                    form.FormClosed += (sender, args) => {
                        ctrl = null;
                        form = null;
                        OnDisposed();
                    };
                }
            }
            return form;
        }

        /// <summary>
        /// Form prepared
        /// </summary>
        public bool FormPrepared {
            get {
                return this.form != null;
            }
        }

        /// <summary>
        /// Onto Disposed
        /// </summary>
        protected void OnDisposed() {
            if (onWindowDisposed != null) {
                // Passes null as event args; handlers must not rely on args.
                onWindowDisposed(this, null);
            }
        }

        private EventHandler onWindowDisposed;

        public event EventHandler Disposed {
            // Synchronized accessors lock on the instance while adding or removing handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                onWindowDisposed += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                onWindowDisposed -= value;
            }
        }

        public void Dispose() {
            // Disposal errors are ignored so the fields are still cleared and listeners still
            // told.
            try {
                if (form != null) {
                    form.Dispose();
                }
                if (ctrl != null) {
                    ctrl.Dispose();
                }
            } catch {

            }
            form = null;
            ctrl = null;
            // Fires even when nothing was open, so listeners may be called more than once.
            OnDisposed();
        }

        protected Form form;
    }
}
