/*
    자바 측에서 폰번호를 가져오고, 
    유니티 에서는 가져온값으로 하여
    변수에 저장만 해주는 스크립트입니다.
    
    */
using UnityEngine;

public class Android_PhoneNumber : MonoBehaviour
{
	 static AndroidJavaObject currentActivity = null;

        // 한번 호출한 후에는 변수에 기억해 둔다
        static string _PhoneNumber = null;
        
        /// <summary>
        /// Sends the first request when the component wakes; the Java side answers through a Unity
        /// message to this component's object.
        /// </summary>
        void Awake( )
        {
            

            UpdateData();
        }

        static void UpdateData( )
        {
	       AndroidJavaClass jc 
            = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	       currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (currentActivity != null)
            {
                // The answer arrives later through CheckPhoneNumber, so the first GetPhoneNumber
                // call returns null.
                currentActivity.Call("GetPhoneNumber");
            }
        }

        // 자바측에서 호출되므로 이름, 인수의 개수, 데이터 형은 변경할 수 없다.
        private void CheckPhoneNumber(string arg)
        {
		_PhoneNumber = arg;
		
        }
        public static string GetPhoneNumber()
        {
		
    	  // While no answer has come, each call sends the Java request again.
    	  if (_PhoneNumber == null)
    		{
    		
    	        UpdateData();
		  }
		  
            return _PhoneNumber;
        }
}
