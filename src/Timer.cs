/*
 * Measures time since level load minus paused spans, and signals when a set interval has passed.
 * Elapsed time is now minus start minus accumulated pause, so Increment and Decrement shift start
 * to change it.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	public bool isStarted;
	public bool isPaused;
	float timeDelay;
	double start = -1;
	double startTime = -1;
	double seconds = -1;
	double start_paused_seconds = -1;
	double paused_seconds = -1;

	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime= 0;
	}
	public void Stop()
	{ 
		reset();
		isPaused = false;
		isStarted = false;
	}
	public void StartTimer()
	{
		if(isStarted)
			return;
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;

	}
	public void resume()
	{
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	public void Increment(float t)
	{
		start += t;
		if(start>Time.timeSinceLevelLoad)
		{
			reset ();			
		}
	}
	public void Decrement(float t)
	{
		start -= t;
		if(start<0)
		{
			reset();
		}
	}
	/// <summary>
	/// While stopped or paused this returns the last computed value, which is -1 until the timer
	/// first runs, because reset leaves seconds unchanged.
	/// </summary>
	public int GetElapsedTime()
	{
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		else 
		{
			return (int)seconds;
		}
	}
	public float GetElapsedSeconds()
	{
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else 
		{
			return (float)seconds;
		}

	}
	/// <summary>
	/// Returns true once per timeDelay: with a delay of 2, a read at 1.5 gives false, and a read at
	/// 2.1 gives true and moves startTime to 2.1, so the next true needs 4.1.
	/// </summary>
	public bool Toggle()
	{
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			if(seconds - startTime >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			return false;
		}
		else return false;
	}
}
