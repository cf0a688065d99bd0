/*
 * A timer whose period is rolled between a start and an end time. Update adds the frame time and
 * is true once the period has passed; Reset and Trigger roll a new period and start it again.
 */
using UnityEngine;

public class TimeRange
{
	private float m_start;
	private float m_end;
	private float m_period;
	private float m_elapsed;

	public TimeRange() : this(0.0f, 0.0f)
	{
	}

	public TimeRange(float start, float end)
	{
		m_start = start;
		m_end = end;
		Reset();
	}

	// Sets the range; the running period is kept until the next Reset or Trigger.
	public void Set(float start, float end)
	{
		m_start = start;
		m_end = end;
	}

	public float GetStart()
	{
		return m_start;
	}

	public float GetEnd()
	{
		return m_end;
	}

	public void Reset()
	{
		m_period = Random.Range(m_start, m_end);
		m_elapsed = 0.0f;
	}

	public void Trigger()
	{
		Reset();
	}

	public bool Update()
	{
		m_elapsed += Time.deltaTime;
		return m_elapsed >= m_period;
	}

	// Share of the period passed, 0 to 1.
	public float GetProgress()
	{
		if (m_period <= 0.0f)
		{
			return 1.0f;
		}
		return Mathf.Clamp01(m_elapsed / m_period);
	}
}
