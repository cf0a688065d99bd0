/*
 * Groups the MissionData of one fantasy; the count constructor fills every slot, and the empty
 * constructor leaves the array null.
 */
using UnityEngine;

public class FantasyData	// Mission Data
{
	public MissionData [] m_MissionData;
	
	public FantasyData()
	{
		
	}
	
	public FantasyData(int missionCount)
	{
		 m_MissionData = new MissionData[missionCount];
		
		for (int count = 0; count < missionCount; count ++)
	    {
	        m_MissionData[count] = new MissionData();
	    }
	}
}
