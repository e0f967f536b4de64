/*
 * Keeps a phone number string and a UUID string. CheckPhoneNumber and GetUUID store their
 * argument, and the matching properties read it back. Both stay null until they are set.
 */
using UnityEngine;

public class DataFromNative : MonoBehaviour
{
	private string		_PhoneNumber;
	private string		_UUID;	


	void Awake()
	{

	}

	public void onRequstData()
	{
		
	}

	public string OnSend_Phonnumber_DataToLobby	//	전화번호를 받아 오는 스트링
	{
		get
		{
			return _PhoneNumber;
		}
		set
		{
			_PhoneNumber	= value;
		}
	}

	public void CheckPhoneNumber(string arg)
	{
		OnSend_Phonnumber_DataToLobby	= arg;
	}

	public string OnSend_GetUUID_DataToLobby
	{
		get
		{
			return _UUID;
		}
		set
		{
			_UUID	= value;
		}
	}

	public void GetUUID(string arg)
	{
		OnSend_GetUUID_DataToLobby	= arg;
	}
}
