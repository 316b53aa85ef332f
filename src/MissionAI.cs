/*
 * Holds mission entries and a MissionUI reference set in the inspector. Each entry has a starting
 * statement count and a list of delays.
 */
using UnityEngine;

public class MissionAI : MonoBehaviour
{
    public Mission[] mission;
    public MissionUI objectives;
    
    private void Start()
	{
		
	}

   
    [System.Serializable]
	public struct Mission
	{
        public int Startingstatments;
		public  float[] delay;
	}
   
}
