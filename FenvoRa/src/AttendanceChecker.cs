/*
 * Runs a daily attendance reward of up to three claims, each gated by server time against the next
 * allowed time. TryGetAttendanceReward reads the current server state and recomputes that time
 * with GetNextTime. It then asks CanGetReward, saves the claim, gives the reward and reports
 * through its callback. On a network failure it waits and retries itself.
 */
using System;


public static class AttendanceChecker
{
	public static bool CanGetReward(UserAttendanceData data)
	{
		if (data.getDayReward >= 3)
		{
			return false;
		}

		return MisanexNetLite.Singleton.ServerState.serverTime > data.nextGetTime;
	}

	public static DateTime GetNextTime(UserAttendanceData data)
	{
		DateTime lastGetTime = data.lastGetTime;
		// Takes midnight of the last claim's date, adds one day and 23 hours, and ToLocalTime
		// reads it as UTC: a claim on day D gives D+1 at 23:00 UTC, shown in local time.
		DateTime value = new DateTime(lastGetTime.Year, lastGetTime.Month, lastGetTime.Day, 0, 0, 0).AddDays(1.0).AddHours(23.0).ToLocalTime();
		UserAttendanceData.GetLastAttendanceDate().nextGetTime = value;

		return value;
	}

	public static void TryGetAttendanceReward(Action<CheckAttendanceResult, int> onComplete, bool giveSubstitueRewardOnPopup = false)
	{
		int dayToClaim = UserAttendanceData.GetLastAttendanceDate().getDayReward + 1;
		// Past the third claim it returns without invoking onComplete.
		if (dayToClaim > MAX_ATTENDANCE_DAY)
		{
			return;
		}

		Action<ServerState, DateTime> onServerState = delegate (ServerState serverState, DateTime serverTime)
		{
			if (serverState.code == ServerState.Success.code)
			{
				UserAttendanceData data = UserAttendanceData.GetLastAttendanceDate();
				data.nextGetTime = GetNextTime(data);
				if (!CanGetReward(data))
				{
					onComplete?.Invoke(data.getDayReward >= MAX_ATTENDANCE_DAY ? CheckAttendanceResult.MaxReached : CheckAttendanceResult.TimeNotPast, data.getDayReward);
					return;
				}

				UserAttendanceData.SaveData(dayToClaim, DateTime.Now);
				AttendanceReward.GiveReward(dayToClaim);
				onComplete?.Invoke(CheckAttendanceResult.Success, dayToClaim);
				return;
			}

			GlobalValue.Instance.StartCoroutine(new WaitNetworkState(serverState, delegate
			{
				AttendanceChecker.TryGetAttendanceReward(delegate (CheckAttendanceResult result, int day)
				{
					if (onComplete != null)
					{
						onComplete(result, day);
					}
				}, giveSubstitueRewardOnPopup);
			}));
		};
		onServerState(MisanexNetLite.Singleton.ServerState, MisanexNetLite.Singleton.ServerTime);
	}

	private const int ATTENDANCE_TERM_HOUR = 23;

	public const int MAX_ATTENDANCE_DAY = 3;
}
