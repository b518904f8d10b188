namespace ValteMex.Orion.Web
{
    /// <summary>
    /// The allowed values for limitation methods.
    /// </summary>
    public enum LimitationMethod : int { 
        /// <summary>Indicates that they LimitationViewer control should use a single selection control (radio button list or dropdown) when allowing user selection..</summary>
        Selection,

        /// <summary>Indicates that the Limitation Viewer control should use a checkbox list when allowing user selection.</summary>
        Checkbox,

        /// <summary>Indicates that the Limitation Viewer control should allow the user to type in a pattern (i.e. with a % sign) to be used in a like operation.</summary>
        Pattern
    }
}
