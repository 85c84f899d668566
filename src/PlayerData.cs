/*
 * Player record that travels between peers as four newline-separated fields: "1" or "0" for
 * isMale, then Name, characterIndex and ID. The string constructor and StringToClass both parse
 * that layout. For example, a male named Dan with index 5 and ID p1 becomes "1\nDan\n5\np1".
 */
using UnityEngine;

public class PlayerData  {
	public bool isMale;
	public string Name;
	public int characterIndex;
	public string ID;


	public PlayerData(){
		
	}
	public PlayerData(string data)
	{
		// Fewer than four lines throw IndexOutOfRangeException, and a non-numeric third line
		// throws FormatException.
		string[] temp = data.Split ('\n');
		isMale = temp[0] == "1" ?true:false;
		Name = temp[1];
		characterIndex = int.Parse (temp [2]);
		ID = temp[3];
	}

	public void Set(bool male,string name,int _characterIndex,string id)
	{
		isMale = male;
		Name = name;
		characterIndex = _characterIndex;
		ID = id;
	}
	public string ToStringFormat()
	{
		string data = string.Empty;
		data = BoolToString(isMale) + "\n" + Name + "\n"+ characterIndex +"\n" + ID;
		return data;
	}
	private string BoolToString(bool _v)
	{
			return _v? "1" : "0";
	}

	public PlayerData StringToClass(string data)
	{
		string[] temp = data.Split ('\n');
		return new PlayerData{isMale = temp[0] == "1" ?true:false,Name = temp[1],characterIndex = int.Parse (temp [2]),ID = temp[3]};
	}

	}
