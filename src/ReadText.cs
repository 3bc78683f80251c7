/*
 * Loads comma-separated text assets from Resources into a jagged array and looks up cells by index
 * or by id and header name. Each line separated by '\r' becomes one row. Each Read method replaces
 * the array, so lookups use the last file read, and one of them must run before any lookup.
 */
using UnityEngine;

public class ReadText {


	private string[][] Array;

	void Start () {
		
	}
	
	public void ReadLocalAsset () {
		TextAsset asset = Resources.Load("idioms",typeof(TextAsset)) as TextAsset;
		// Splitting only on '\r' leaves the '\n' of a CRLF line break at the start of every
		// following row. GetDataByIdAndName depends on this.
		string[] heads = asset.text.Split('\r');
		Array = new string[heads.Length][];

		for (int i = 0; i < heads.Length; i++)
		{
			Array[i] = heads[i].Split(',');
		}
	}

	public void ReadXieHouYu(){
		TextAsset asset = Resources.Load("XieHouYu",typeof(TextAsset)) as TextAsset;
		string[] heads = asset.text.Split('\r');
		Array = new string[heads.Length][];
		
		for (int i = 0; i < heads.Length; i++)
		{Array[i] = heads[i].Split(',');
		}
	}
	public void ReadMiMian(){
		TextAsset asset = Resources.Load("MiMianChengYu",typeof(TextAsset)) as TextAsset;
		string[] heads = asset.text.Split('\r');
		Array = new string[heads.Length][];
		
		for (int i = 0; i < heads.Length; i++)
		{
			Array[i] = heads[i].Split(',');
		}
	}
	public void ReadShiCi(){
		TextAsset asset = Resources.Load("ShiCi",typeof(TextAsset)) as TextAsset;
		string[] heads = asset.text.Split('\r');
		Array = new string[heads.Length][];
		
		for (int i = 0; i < heads.Length; i++){
			Array[i] = heads[i].Split(',');
		}
	}
	//便利数组，得到数据
	public string GetDataByRowAndCol(int nRow, int nCol)
	{
		if (Array.Length <= 0 || nRow >= Array.Length)
		{
			return string.Empty;
		}

		// The column index is checked against the length of the header row only.
		if (nCol >= Array[0].Length)
		{
			return string.Empty;
		}

		return Array[nRow][nCol];
		
	}
	public string GetDataByIdAndName(int nId, string strName)
	{
		if(Array.Length <=0 )
		{
			return string.Empty;
		}
		
		int nRowNum = Array.Length;
		int nColNum = Array[0].Length;
		
		// Row 0 holds the column names, so the id search starts at row 1.
		for (int i=1; i<nRowNum; i++)
		{
			// Example: the text "id,name\r\n1,foo" gives Array[1][0] == "\n1", so id 1 matches
			// here, and the header "name" in column 1 returns "foo".
			string strId = string.Format("\n{0}", nId);
			if (Array[i][0] == strId)
			{
				for (int j=0; j<nColNum; j++)
				{
					if (Array[0][j] == strName)
					{
						return Array[i][j];
					}
				}
			}
		}
		return string.Empty;
	}

	public void writeData()
	{
	}
}
