/*
 * Firebase event names, each ending with an underscore.
 */
using UnityEngine;


public enum FirebaseEvent
{
  login_total_times_,
  login_total_days_,
  login_elapsed_days_,
  stage_number_open_,
  stage_number_play_,
}
