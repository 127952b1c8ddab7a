// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaProxy): there is no Java on this machine, so calls
// do nothing and return default values.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public ReturnType Call<ReturnType>(string methodName, params object[] args) => default;
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}
