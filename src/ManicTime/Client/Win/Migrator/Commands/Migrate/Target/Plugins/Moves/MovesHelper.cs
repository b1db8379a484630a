/*
 * Deserializes Moves text and stores its activity and place as the two target properties,
 * returning true once they are built.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Moves;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Moves
{
	public static class MovesHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceMovesTextData = MovesTextData.Deserialize(textData);

			// Values are copied as they are, including nulls.
			properties = new Dictionary<string, object>
			{
				{ "activity", sourceMovesTextData.Activity },
				{ "place", sourceMovesTextData.Place },
			};
			return true;
		}
	}
}
