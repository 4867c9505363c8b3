/*
 * Wires a view to its presenter. BasePresenter stores the view and then calls the abstract
 * Initialize from its own constructor. BaseControlPresenter uses that hook to subscribe to the
 * view's ValidateInput event. Each time the view raises it, the derived class's IsValid result is
 * passed back to the view through OnValidate.
 */
using System;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;

namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    public abstract class BasePresenter<V>
    {
        #region Properties
        
        public V View
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        public BasePresenter(V view)
        {
            View = view;
            // Initialize runs inside the base constructor, before any derived constructor body, so
            // fields set by a derived constructor are not yet assigned here. For example, Master
            // is still default when BaseControlPresenter.Initialize runs.
            Initialize();
        }
        
        #endregion
        #region Methods

        protected abstract void Initialize();

        #endregion
    }

    public abstract class BaseControlPresenter<V, I> : BasePresenter<V> 
        where V : IBaseRequestControl
        where I : IMasterPresenter
    {
        #region Properties

        protected I Master
        {
            get;
            private set;
        }
        #endregion

        public BaseControlPresenter(V view, I master) : base(view)
        {
            Master = master;
        }

        #region Methods

        protected override void Initialize()
        {
            // Each ValidateInput raised by the view goes through ValidateInput, which evaluates
            // IsValid and reports the result back with View.OnValidate.
            View.ValidateInput += new EventHandler<EventArgs>(View_ValidateInput);
        }

        protected abstract bool IsValid();

        protected void ValidateInput()
        {
            View.OnValidate(IsValid());
        }

        private void View_ValidateInput(object sender, EventArgs e)
        {
            ValidateInput();
        }
        #endregion
    }
}
