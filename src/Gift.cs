/*
 * Runs a clickable countdown object: each frame it compares now with a target time stored in
 * PlayerPrefs and shows the rest on a TextMesh. Once the target passes, a click sets
 * GameData.xGcoin and stores the next target; before then, a loaded video can shorten the wait.
 * Every time goes through TimeMobie, whose constructor with values writes six PlayerPrefs keys and
 * whose key-only constructor reads them back. A separate pause timestamp decides a one-time
 * doubling of xGcoin after dayEven days away, and pausing also schedules reminder notifications.
 * If the clock reads a date before the target's date, PlayerHack is set, a warning shows once and
 * the object deactivates itself.
 */
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gift : MonoBehaviour {

	public static Gift instan;

	void Awake()
	{
		if (instan == null) {
			instan = this;
		}
		// With only map 1 unlocked, the pause timestamp is reset to now and the object is hidden.
		// Otherwise the bonus check runs once per Awake.
		if (GameState.GetMapMax() == 1) {

			new TimeMobie (str_idTimeSetEvent,
				DateTime.Now.Year,
				DateTime.Now.Month,
				DateTime.Now.Day,
				DateTime.Now.Hour,
				DateTime.Now.Minute,
				DateTime.Now.Second);

			gameObject.SetActive (false);

		} else {
			SetDoubleXGcoin ();
		}
	}

	[SerializeField]
	GameObject objNote;
	[SerializeField]
	TextMesh tex_Time;
	[SerializeField]
	Color colorWait;

	[SerializeField]
	GameObject objPobupHack;
	/// <summary>
	/// Hours from now to the next target after a claim; NextTimeTarget caps the result at 23:59:59
	/// today.
	/// </summary>
	[SerializeField] int hourTarget = 8;
	/// <summary>
	/// Hours cut from the remaining wait for each watched video.
	/// </summary>
	[SerializeField] int hourDegreaseVideo = 2;

	/// <summary>
	/// PlayerPrefs key suffix for the claim target; the one below is the suffix under which every
	/// computed remaining time is also written.
	/// </summary>
	readonly string str_idTimeTarget = "timeTarget123432";
	readonly string str_idTimeRemain = "timeRemain123332";

	/// <summary>
	/// Days away needed for the bonus, and also the gap between scheduled reminders.
	/// </summary>
	int dayEven = 2;
	int xGcoinEven = 2;

	/// <summary>
	/// Is 1 normally, and xGcoinEven while a bonus is pending and unclaimed.
	/// </summary>
	int doubleGcoin = 1;
	/// <summary>
	/// Sets doubleGcoin to 2 when at least dayEven days have passed since the stored pause time.
	/// Across a month or year end the days away are counted on the calendar, so a pause on the 31st
	/// read on the 1st gives no bonus. With no stored pause time (year 0) the bonus is given.
	/// </summary>
	void SetDoubleXGcoin(){
		TimeMobie timeNow = new TimeMobie ();
		TimeMobie eventTime = new TimeMobie (str_idTimeSetEvent);
		// Within the same month, the bonus applies once the day is at least dayEven later,
		// compared to the second when it is exactly dayEven. For example, a pause on the 3rd at
		// 10:00:00 gives nothing on the 5th at 09:59:59 but gives the bonus on the 5th at
		// 10:00:00.
		if (timeNow.month == eventTime.month) {
			if (timeNow.date - dayEven == eventTime.date) {
				if (timeNow.hour > eventTime.hour) {
					doubleGcoin = xGcoinEven;
				} else if(timeNow.hour == eventTime.hour) {
					if (timeNow.minute > eventTime.minute) {
						doubleGcoin = xGcoinEven;
					} else if (timeNow.minute == eventTime.minute) {
						if (timeNow.second >= eventTime.second) {
							doubleGcoin = xGcoinEven;
						}
					}
				}
			} else if(timeNow.date - dayEven > eventTime.date) {
				doubleGcoin = xGcoinEven;
			}

		} else if(timeNow.month > eventTime.month || timeNow.year > eventTime.year) {
			// Year 0 short-circuits before new DateTime, which rejects zero year, month and day.
			if (eventTime.year == 0 || DateTime.Now - new DateTime (eventTime.year, eventTime.month, eventTime.date, eventTime.hour, eventTime.minute, eventTime.second) >= TimeSpan.FromDays (dayEven)) {
				doubleGcoin = xGcoinEven;
			}
		}
	}

	/// <summary>
	/// For example, the default 5 with a pending bonus gives 10. The multiplier then drops to 1, so
	/// the bonus pays once.
	/// </summary>
	public void SetXGcoin(int x = 5){
		GameData.xGcoin = x * doubleGcoin;
		if (doubleGcoin == xGcoinEven) {
			doubleGcoin = 1;
		}
	}

	/// <summary>
	/// Field initializers run before Awake, so Awake can use this key suffix despite where it is
	/// declared.
	/// </summary>
	string str_idTimeSetEvent = "str_idTimeSetEvent";
	void OnApplicationPause (bool isPause)
	{
		// While PlayerHack is set, pausing stores nothing and resuming cancels nothing.
		if (GetHack () == 0) {
			if (isPause) {
				// Pausing stores now for the bonus check and queues eleven reminders, at dayEven
				// plus 0, 2 and so on up to 20 days, which is days 2 to 22 with the defaults.
				new TimeMobie (str_idTimeSetEvent,
					DateTime.Now.Year,
					DateTime.Now.Month,
					DateTime.Now.Day,
					DateTime.Now.Hour,
					DateTime.Now.Minute,
					DateTime.Now.Second);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 2),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 4),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 6),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 8),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 10),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 12),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 14),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 16),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 18),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
				NotificationManager.SendWithAppIcon (
					System.TimeSpan.FromDays (dayEven + 20),
					"Galaxy Glow Defense",
					"Galaxy Glow Defense gives you a BIG gift",
					new Color (0, 0.6f, 1),
					NotificationIcon.Message
				);
			} else {
				// Resuming clears all scheduled reminders; the next pause queues them again.
				NotificationManager.CancelAll ();
			}
		}
	}

	void Update()
	{
		// Runs every frame, so TimeRemain's flag checks and PlayerPrefs writes also run every
		// frame.
		DisplayTexTimeRemain ();
	}

	/// <summary>
	/// Once the countdown is over a click claims the gift and starts the next wait; before that the
	/// button is clickable only to watch a video that cuts the wait.
	/// </summary>
	void OnMouseDown()
	{
		TimeMobie remain = GetTimeRemain ();
		if (remain.hour <= 0 && remain.minute <= 0 && remain.second <= 0) {
			// SetXGcoin reads the pending multiplier before NextTimeTarget stores the next wait.
			SetXGcoin ();
			NextTimeTarget ();
		} else {
			AdColonyControllerB.instan.ShowAdColony (DegreaseTimeWait);
		}
	}

	public void DisplayTexTimeRemain()
	{
		TimeMobie remain = GetTimeRemain ();

		if (remain.hour <= 0 && remain.minute <= 0 && remain.second <= 0) {

			// Checking the collider makes the unlock step run once per elapse rather than every
			// frame.
			if (GetComponent<BoxCollider> ().enabled == false) {

				objNote.SetActive (true);
				tex_Time.text = string.Empty;
				GetComponent<BoxCollider> ().enabled = true;
				GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

			}
	
		} else {
			// Pads each part to two digits, so 3, 7 and 45 show as 03:07:45.
			string hour = remain.hour < 10 ? "0" + remain.hour : remain.hour.ToString ();
			string minute = remain.minute < 10 ? "0" + remain.minute : remain.minute.ToString ();
			string second = remain.second < 10 ? "0" + remain.second : remain.second.ToString ();
			tex_Time.text = string.Empty + hour + ":" + minute + ":" + second;

			// While waiting, the object is clickable only if a video is loaded and more than 2
			// whole hours remain; otherwise it is tinted colorWait.
			if (AdColonyControllerB.IsLoadVideoAdcolonyForGiftStatic () && remain.hour > 2) {
				objNote.SetActive (true);
				GetComponent<BoxCollider> ().enabled = true;
				GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			} else {
				objNote.SetActive (false);
				GetComponent<BoxCollider> ().enabled = false;
				GetComponent<SpriteRenderer> ().color = colorWait;
			}
		}
	}

	public void DegreaseTimeWait()
	{
		TimeMobie remain = GetTimeRemain ();

		// For example, 05:10:00 left with the default 2 gives sumHour 3, and the target moves to 3
		// hours from now, dropping the leftover 10 minutes. Results outside 0 to 7 change nothing.
		int sumHour = remain.hour - hourDegreaseVideo;

		if (sumHour >= 0 && sumHour < 8) {
			NextTimeTarget (sumHour);
		}
	}

	public void NextTimeTarget(int _hourTarget = -9999)
	{
		// The value -9999 means no argument was given, so hourTarget is used.
		_hourTarget = _hourTarget == -9999 ? hourTarget : _hourTarget;

		TimeMobie timeNow = new TimeMobie ();

		// At 14:20:05 with 8 hours the target becomes 22:20:05 today. At 18:00 the sum is 26, so
		// the target becomes 23:59:59 today.
		int sumHour = timeNow.hour + _hourTarget;
		if (sumHour <= 24) {
			SetTimeTarget (sumHour);
		} else {
			new TimeMobie (str_idTimeTarget,
				timeNow.year,
				timeNow.month,
				timeNow.date,
				23, 
				59, 
				59);
		}
	}

	/// <summary>
	/// Stores a target at the given hour with the current minute and second; -1 for day, month or
	/// year means today's value.
	/// </summary>
	void SetTimeTarget(int hour, int day = -1, int month = -1, int year = -1)
	{
		day = day == -1 ? DateTime.Now.Day : day;
		month = month == -1 ? DateTime.Now.Month : month;
		year = year == -1 ? DateTime.Now.Year : year;

		new TimeMobie (str_idTimeTarget,
			year,
			month,
			day,
			hour,
			DateTime.Now.Minute,
			DateTime.Now.Second);
	}

	/// <summary>
	/// Setting 1 shows objPobupHack only while DisplayPobupWarring is 0, then sets it to 1, so the
	/// panel appears once until TimeRemain resets it.
	/// </summary>
	void SetHack(int _isHack)
	{
		PlayerPrefs.SetInt ("PlayerHack", _isHack);

		if (_isHack == 1) {
			if (GetDisplayPubup () == 0) {
				SetDisplaypobup (1);
				OnOffObjHack (true);
			}
		}
	}

	int GetHack()
	{
		return PlayerPrefs.GetInt ("PlayerHack", 0);
	}

	void SetDisplaypobup(int _i)
	{
		PlayerPrefs.SetInt ("DisplayPobupWarring", _i);
	}

	int GetDisplayPubup()
	{
		return PlayerPrefs.GetInt ("DisplayPobupWarring", 0);
	}

	void OnOffObjHack(bool isOn = true)
	{
		objPobupHack.SetActive (isOn);
	}

	public TimeMobie GetTimeRemain()
	{
		return TimeRemain ();
	}

	TimeMobie TimeRemain()
	{
		TimeMobie timeNow = new TimeMobie ();
		TimeMobie timeTarget = new TimeMobie (str_idTimeTarget);

		// A target on a later day this month, or in a later month this year, sets the flag and
		// hides the object. It then returns the current time rather than a remaining time.
		if ((timeNow.date < timeTarget.date && timeNow.month == timeTarget.month && timeNow.year == timeTarget.year) ||
			(timeNow.month < timeTarget.month && timeNow.year == timeTarget.year)) {
			SetHack (1);
			gameObject.SetActive (false);
			return timeNow;
		} else {
			// Otherwise both flags are cleared on every call.
			SetDisplaypobup (0);
			SetHack (0);
		}

		// When the target has passed (a later hour on the same date, or any later date, month or
		// year), the result is a zero remaining time.
		if ((timeNow.hour > timeTarget.hour && timeNow.date == timeTarget.date) ||
			timeNow.date > timeTarget.date || 
			timeNow.month > timeTarget.month || timeNow.year > timeTarget.year)
		{
			return new TimeMobie (str_idTimeRemain, DateTime.Now.Year, DateTime.Now.Month,
				DateTime.Now.Day, 0, 0, 0);
		}

		// Only the time of day is compared, since a later target date has already returned above.
		// When the hour matches but the target's minute has passed, the difference is negative,
		// for example -900.
		int second = ConvertToSecond (timeTarget) - ConvertToSecond (timeNow);

		return ConvertSecondToTM (second);
	}

	int ConvertToSecond(TimeMobie t)
	{
		return t.hour * 3600 + t.minute * 60 + t.second;
	}

	/// <summary>
	/// Integer division and remainder keep the sign, so -900 gives 0:-15:0, which the callers' ≤ 0
	/// checks treat as elapsed; 8130 gives 2:15:30.
	/// </summary>
	TimeMobie ConvertSecondToTM(int s)
	{
		int hour = s / 3600;

		s = s % 3600;
		int minute = s / 60;

		int second = s % 60;

		return new TimeMobie (str_idTimeRemain, DateTime.Now.Year, DateTime.Now.Month,
			DateTime.Now.Day, hour, minute, second);
	}
}

/// <summary>
/// Holds a date and time as separate ints, persisted under PlayerPrefs keys made of the field name
/// plus a type suffix.
/// </summary>
public class TimeMobie{

	public string type;
	public int year;
	public int month;
	public int date;

	public int hour;
	public int minute;
	public int second;

	/// <summary>
	/// Every construction with values overwrites the six stored keys for type.
	/// </summary>
	public TimeMobie(string type, int y, int mo, int d, int h, int mi, int s){
		year = y;
		month = mo;
		date = d;

		hour = h;
		minute = mi;
		second = s;

		PlayerPrefs.SetInt ("year" + type, y);
		PlayerPrefs.SetInt ("month" + type, mo);
		PlayerPrefs.SetInt ("date" + type, d);

		PlayerPrefs.SetInt ("hour" + type, h);
		PlayerPrefs.SetInt ("minute" + type, mi);
		PlayerPrefs.SetInt ("second" + type, s);
	}

	/// <summary>
	/// Missing keys read as 0, so year 0 means nothing has been stored.
	/// </summary>
	public TimeMobie(string type){
		year = PlayerPrefs.GetInt ("year" + type);
		month = PlayerPrefs.GetInt ("month" + type);
		date = PlayerPrefs.GetInt ("date" + type);

		hour = PlayerPrefs.GetInt ("hour" + type);
		minute = PlayerPrefs.GetInt ("minute" + type);
		second = PlayerPrefs.GetInt ("second" + type);
	}

	public TimeMobie()
	{
		year = DateTime.Now.Year;
		month = DateTime.Now.Month;
		date = DateTime.Now.Day;

		hour = DateTime.Now.Hour;
		minute = DateTime.Now.Minute;
		second = DateTime.Now.Second;
	}
}
