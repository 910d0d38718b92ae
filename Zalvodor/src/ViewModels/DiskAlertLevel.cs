#region using directives

using System;
using IxtaNex;
#endregion

namespace Zalvodor.ViewModels
{
    /// <summary>
    /// This pairs an alert level with its display text so a selector can show the text through
    /// ToString.
    /// </summary>
    public class DiskAlertLevel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiskAlertLevel"/> class.
        /// </summary>
        /// <param name="level">The alert level.</param>
        public DiskAlertLevel(AlertLevel level)
        {
            Level = level;
            // The text is computed once here. Later changes to what AsText returns do not reach an
            // existing instance.
            AlertLevelText = level.AsText();
        }     
      
        /// <summary>
        /// Gets the alert level.
        /// </summary>
        /// <value>
        /// The level.
        /// </value>
        public AlertLevel Level { get; private set; }

        /// <summary>
        /// Gets the alert level text.
        /// </summary>
        /// <value>
        /// The alert level text.
        /// </value>
        public string AlertLevelText { get; private set; }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return AlertLevelText;
        }


        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the display text, so two levels with the same text hash alike.
            // AlertLevelText must not be null for this to work.
            return AlertLevelText.GetHashCode();
        }
    }
}
