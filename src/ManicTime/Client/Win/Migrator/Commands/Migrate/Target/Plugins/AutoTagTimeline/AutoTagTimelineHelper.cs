/*
 * Turns serialized auto-tag text into a property dictionary for the target timeline. The text is
 * deserialized once. Four keys are always written. The estimated-location keys are added only when
 * their source values are present.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.AutoTagTimeline.Dto;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.AutoTagTimeline
{
	public static class AutoTagTimelineHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceMtTextData = AutoTagTimelineTextData.Deserialize(textData);

			// When the source has no radius, location_radius is set to 30. cached_result, activity
			// and actual_location are copied as they are, even when null.
			properties = new Dictionary<string, object>
			{
				{ "cached_result", sourceMtTextData.CachedResult },
				{ "activity", sourceMtTextData.Activity },
				{ "actual_location", sourceMtTextData.ActualLocation },
				{ "location_radius", sourceMtTextData.LocationRadius ?? 30 },
			};

			// Each optional key is added only when its value is non-null, so code reading these
			// properties must treat a missing key as absent. Add cannot throw on a duplicate here,
			// because none of these keys is in the initializer.
			if (sourceMtTextData.EstimatedLocationCenterLatitude != null)
			{
				properties.Add("estimated_location_center_latitude", sourceMtTextData.EstimatedLocationCenterLatitude);
			}
			if (sourceMtTextData.EstimatedLocationCenterLongitude != null)
			{
				properties.Add("estimated_location_center_longitude", sourceMtTextData.EstimatedLocationCenterLongitude);
			}
			if (sourceMtTextData.EstimatedLocation != null)
			{
				properties.Add("estimated_location", sourceMtTextData.EstimatedLocation);
			}

			if (sourceMtTextData.EstimatedLocationAccuracy != null)
			{
				// Accuracy is stored through Value, so the dictionary holds the underlying value
				// rather than the nullable wrapper.
				properties.Add("estimated_location_accuracy", sourceMtTextData.EstimatedLocationAccuracy.Value);
			}

			return true;
		}
	}
}
