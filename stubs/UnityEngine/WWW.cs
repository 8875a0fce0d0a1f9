// Stand-in for Unity's WWW and WWWForm: there is no network here, so a POST is written to the log and completes with no error.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class WWWForm
	{
		public readonly List<KeyValuePair<string, string>> ml_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string _name, string _value)
		{
			ml_Fields.Add(new KeyValuePair<string, string>(_name, _value));
		}

		public void AddField(string _name, int _value)
		{
			AddField(_name, _value.ToString());
		}
	}

	public class WWW
	{
		public string error;

		public WWW(string _url, WWWForm _form)
		{
			Debug.Log("POST " + _url + " " + string.Join("&", _form.ml_Fields.Select(f => f.Key + "=" + f.Value)));
		}
	}
}
