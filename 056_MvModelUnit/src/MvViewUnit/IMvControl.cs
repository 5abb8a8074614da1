using Boolean = System.Boolean;
using Integer = System.Int32;
using String = System.String;
using MvModelUnit;
using System;
using Borland.Delphi;
/** Unit MvViewUnit. Contains the definitions of the binding controls
 *
 */
namespace MvViewUnit
{
    /** Base interface for all controls showing model data
     *  Every control implementing this interface can show its content defined by an 
     *  ObserverMessage from a model
     */
    [System.Runtime.InteropServices.Guid("A4CFE8AF-8DB7-43C2-BF2E-C354407B34C0")]
    [Borland.Delphi.TUnitNameAttribute("MvViewUnit")]
    public interface IMvControl
    {
        /// <summary>
        /// Called when the model reports a change; Msg carries what the control should show.
        /// </summary>
        void ModelChanged( MvModelUnit.IObserverMessage Msg );

        /** Implements setValue from the editor to the Model
         */
        void SetValueToModel();

        /// <summary>
        /// Ends an edit that is in progress in the control; the interface does not specify whether
        /// the edited value is written to the model first.
        /// </summary>
        void StopEditing();

        /// <summary>
        /// Tells whether the control currently has input focus.
        /// </summary>
        Boolean Focused();
    } // IMvControl

}
