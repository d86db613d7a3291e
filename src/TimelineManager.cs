using System.Collections.Generic;

public class TimelineManager : Manager<TimelineManager>
{
	public List<Timeline> subtimelines = new List<Timeline>();

	/// <returns>The subtimeline of that name, or null when there is none.</returns>
	public Timeline GetSubTimeline(string name)
	{
		return subtimelines.Find(timeline => timeline.name == name);
	}

	public void Reset(Timeline timeline)
	{
		timeline.SetTime(0f, true);
		timeline.Running = false;
	}

	/// <summary>
	/// Does not step itself: its owner calls Update.
	/// </summary>
	public class Timeline
	{
		public string name;
		public float EndTime;
		public bool Running;
		public float CurrentTime;
		public List<TimelineEvent> events = new List<TimelineEvent>();

		public Timeline(string name, float endTime)
		{
			this.name = name;
			EndTime = endTime;
		}

		public void Sort()
		{
			events.Sort((a, b) => a.time.CompareTo(b.time));
		}

		public void Update(float deltaTime, bool silent)
		{
			SetTime(CurrentTime + deltaTime, silent);
		}

		/// <summary>
		/// Unless silent, starts each event from the old time, included, to the new one, excluded,
		/// so a jump back starts nothing.
		/// </summary>
		public void SetTime(float time, bool silent)
		{
			float from = CurrentTime;
			CurrentTime = time;
			if (silent) {
				return;
			}
			for (int i = 0; i < events.Count; i++) {
				if (events[i].time >= from && events[i].time < time) {
					events[i].StartEvent(i);
				}
			}
		}
	}
}
