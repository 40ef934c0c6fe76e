using UnityEngine;
using P31.RestKit;
/// <summary>
/// Draws a shrinking countdown bar and, once the configured duration has elapsed, ends the round
/// through the GamePlay object's SetGameOverWithCrash.
/// </summary>
public class GameTimer : MonoBehaviour
{
	void Awake()
	{		
		#region Textures Loading
		this.texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		this.texture_gameplay_timebar  = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
		this.texture_gameplay_timerbar_back= (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
		#endregion
		// Height is scaled with getX rather than getY, so the bar keeps the texture's aspect from
		// horizontal scaling.
		timebar_rect = new Rect(Utils.getX(520f),Utils.getY(24f), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
	}
	
	/// <summary>
	/// All are in seconds of Time.timeSinceLevelLoad; -1 marks "not yet set" until reset or
	/// StartTime runs.
	/// </summary>
	double start=-1, startTime=-1, seconds=-1, start_paused_seconds=-1, paused_seconds=-1;	
	
	public void ResetTime()
	{
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	#region OnGUI Methods
	void OnGUI ()
	{	
			
		GUI.depth = 2;	
		DrawBackground(513f, 17f, texture_gameplay_timerbar_back	, -5f, -5f);
		DrawTimeBar(528f, 20f, texture_gameplay_timebar			, -5f, -5f);
		DrawBackground(460f, 00f, texture_gameplay_timebar_clock	, -10f, -10f);
	
		// The isGameOver check makes the game-over message fire once, even though Toggle keeps
		// returning true each later period.
		if (Toggle() && !GamePlayScript.isGameOver) {	
			GamePlayScript.isGameOver=true;
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);			
		}
	}
	void DrawBackground(float x, float y, Texture2D texture_, float  offsetX, float offsetY)
	{
		// offsetY is a percentage of height: -5 on a 40 px texture trims 2 px off the drawn
		// height.
		offsetY = (texture_.height * (offsetY/100f));
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
	}	
	void DrawTimeBar(float x, float y, Texture2D texture_, float  offsetX, float offsetY)
	{
		offsetX = Utils.getX(texture_.width) * (offsetX / 100f);
		offsetY = (Utils.getY(texture_.height) * (offsetY / 100f));
		if(!isPaused && !GamePlayScript.isGameOver && isStarted) {
			// The width drops linearly by pixelsPerSecond, from full to zero after duration
			// seconds, with paused time excluded.
			timebar_rect.width =Utils.getX(this.texture_gameplay_timebar.width) - (Utils.getX(this.pixelsPerSecond)* (float)(Time.timeSinceLevelLoad-start - paused_seconds));			
		}
		GUI.DrawTexture(timebar_rect, texture_);
	}
	#endregion
	
	public void reset() {
		ResetTime();
		this.isStarted = false;
		this.isPaused = false;
		start_paused_seconds = 0.0;
		paused_seconds =  0.0;
		start = Time.timeSinceLevelLoad;
		this.startTime = 0.0;		
	}
	

	
	/// <summary>
	/// reset also clears pause bookkeeping, so a restart never carries over earlier paused seconds.
	/// </summary>
	public void StartTime()
	{	
		this.reset();
		startTime = 0.0;
		start = Time.timeSinceLevelLoad;	
		isStarted = true;
	}
	
	
	public void Pause() {
		start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}
	
	
	public void Resume() {	
		
		this.isPaused = false;
		// Pauses accumulate; two 3 s pauses subtract 6 s from elapsed time.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	bool isStarted;
	public bool isPaused;
	float duration;
	float pixelsPerSecond;
	public Texture2D texture_gameplay_timebar_clock, texture_gameplay_timebar, texture_gameplay_timerbar_back;
	Rect timebar_rect;
	
	public void SetTimeDuration(float t) {
		this.duration = t;
		// Must be called before the bar shrinks: pixelsPerSecond stays zero until then, and t of
		// zero gives an infinite rate.
		pixelsPerSecond = this.texture_gameplay_timebar.width / this.duration;
	}
	
	
	
	/// <summary>
	/// Adding to start shortens elapsed time; if start would pass the current time, the whole timer
	/// starts again instead.
	/// </summary>
	public void Increment(float t) {		
		start += t;
		if (start > Time.timeSinceLevelLoad)
			StartTime();
	}
	
	
	public void Decrement(float t) {		
		start -= t;
		if (start < 0.0)
			StartTime();
	}
	
	public int GetElapsedTime()
	{
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad-start - paused_seconds;
			return (int)seconds;
		}	
		return (int)seconds;
	}
	
	public bool Toggle()
	{
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad-start - paused_seconds;
			// startTime moves to the trigger point, so with duration 7 it fires again at 14, 21
			// and so on if not stopped.
			if((seconds - startTime) >= duration)
			{	
				startTime = seconds;		
				return true;
			}
			return false;		
		}	
		return false;
	}

}
