/*
 * Validates pick-and-pack deltas, singly or as a list, with the same ordered rules: the delta is
 * non-null, has an action type, has a non-empty SU code, and has an SSCC when the action is
 * Create. The first rule that fails decides the error, and valid input comes back wrapped in an Ok
 * result.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class NewSUPickAndPackDeltaValidator: IActivityValidator<PickAndPackDelta>
    {
        public ValidationResult<PickAndPackDelta> Validate(PickAndPackDelta activity)
        {
            // A null delta is itself stored as the error's Item.
            if (activity == null)
                return ValidationResult<PickAndPackDelta>.Error(activity, "Pick and Pack Delta is null");

            if (activity.ActionType == null)  return ValidationResult<PickAndPackDelta>.Error(activity, "Pick and Pack ActionType is null");


            if (String.IsNullOrEmpty(activity.SUCode)) return ValidationResult<PickAndPackDelta>.Error(activity, "Pick and Pack SUCode is null");


            // SSCC is required only for Create, so other action types pass with an empty SSCC.
            if (activity.ActionType == CylaLia.WMS.API.Services.SUAction.SuActionType.Create && String.IsNullOrEmpty(activity.SSCC)) 
                return ValidationResult<PickAndPackDelta>.Error(activity, "Pick and Pack SSCC is null");


            return ValidationResult<PickAndPackDelta>.Ok(activity);
        }

        public ValidationResult<IEnumerable<PickAndPackDelta>> Validate(IEnumerable<PickAndPackDelta> activityList)
        {
            // Stops at the first bad element and returns the whole list as Item, so the message
            // does not say which element failed. An empty list is Ok, and a null list makes
            // foreach throw.
            foreach(PickAndPackDelta activity in activityList)
            {
                if (activity == null)
                    return ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, "Pick and Pack Delta is null");

                if (activity.ActionType == null) return ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, "Pick and Pack ActionType is null");


                if (String.IsNullOrEmpty(activity.SUCode)) return ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, "Pick and Pack SUCode is null");


                if (activity.ActionType == CylaLia.WMS.API.Services.SUAction.SuActionType.Create && String.IsNullOrEmpty(activity.SSCC))
                    return ValidationResult<IEnumerable<PickAndPackDelta>>.Error(activityList, "Pick and Pack SSCC is null");
            }

            return ValidationResult<IEnumerable<PickAndPackDelta>>.Ok(activityList);
        }
    }
}
