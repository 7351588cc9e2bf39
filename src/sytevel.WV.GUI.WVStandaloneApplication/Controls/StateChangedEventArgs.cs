/*
 * Carries a translation-control state change, plus an optional payload object, to handlers with
 * the StateChangedDelegate signature. The enum names the four states (INITIAL, ITEM_SELECTED,
 * EDITION, ADDING) that such an event can report, each with an explicit integer value.
 */
using System;

namespace sytevel.WV.GUI.WVStandaloneApplication.Controls
{
    internal class StateChangedEventArgs : EventArgs {
        private ETranslationControlState newState;
        private Object parameter;

        public StateChangedEventArgs(ETranslationControlState newState) {
            this.newState = newState;
        }
        /// <summary>
        /// Chains to the one-argument constructor for the state; with that constructor alone,
        /// Parameter stays null.
        /// </summary>
        public StateChangedEventArgs(ETranslationControlState newState, Object parameter) : this(newState) {
            this.parameter = parameter;
        }
        
        public ETranslationControlState NewState {
            get {
                return this.newState;
            }
        }
        public Object Parameter {
            get {
                return this.parameter;
            }
        }
    }

    internal enum ETranslationControlState {
        INITIAL = 0,
        ITEM_SELECTED = 1,
        EDITION = 2,
        ADDING = 3
    }

    internal delegate void StateChangedDelegate(Object sender, StateChangedEventArgs args);
}
