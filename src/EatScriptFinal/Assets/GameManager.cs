/*
 * Holds game-wide counters and flags in one shared instance. The private constructor forces access
 * through Instance, which creates the object on first read and returns that same object
 * afterwards, so every script reading eatCount sees one value.
 */
using UnityEngine;

public class GameManager
{

	static GameManager instance;

    public bool check;
    public int cake_num;

	public int hitcount;
	public int clickCount;

	public bool bolcheck = false;
	public int doll_num;
	public int tray_num;
	public int toping_num;

	public bool maskChek;

	//cake
	public bool cakebol = false;
	public bool dollbol = false;
	public bool traybol =  false;
	public bool topingbol = false;
	public bool breakbol = false;

	public int eatCount;
	public int moveCount;

	private GameManager()
	{

	}

	public static GameManager Instance 
	{
		get 
		{
			if(instance == null)
			{
				instance = new GameManager ();
			}
			
			return instance; 
		}
	}
}
