using System.Collections.Generic;

/// <summary>
/// Tokenizer for the tab-separated data tables. The text is split into a stream of tokens in which
/// values and separators alternate: value, separator, value, separator... The separator after the
/// last value of a line is the newline ("\n") token itself. Every table reads one value and then
/// discards one separator, so a row of N columns is exactly 2N tokens.
/// Row count = number of non-empty lines, header line included (the tables keep row 0 unused).
/// Column count = number of values on the first (header) line.
/// </summary>
public class DHCSVParser
{
	char m_Separator;
	string m_Text = string.Empty;
	List<string> m_Tokens = null;
	int m_Cursor = 0;

	public DHCSVParser(char InSeparator)
	{
		m_Separator = InSeparator;
	}

	/// <summary>
	/// Takes the whole file text (TextAsset.text). Nothing is parsed until getFileRowCol.
	/// </summary>
	public void readTextString(string InText)
	{
		m_Text = InText;
		m_Tokens = null;
		m_Cursor = 0;
	}

	/// <summary>
	/// Splits the text into tokens and returns the line count (header included) and the header's
	/// column count. Returns false when the text holds no line. The token cursor is set to the
	/// first header value.
	/// </summary>
	public bool getFileRowCol(ref int OutRow, ref int OutCol)
	{
		m_Tokens = new List<string>();
		m_Cursor = 0;
		OutRow = 0;
		OutCol = 0;

		if (string.IsNullOrEmpty(m_Text))
			return false;

		string[] lines = m_Text.Replace("\r\n", "\n").Split('\n');
		foreach (string line in lines)
		{
			// Empty lines (such as the one after a final newline) hold no row.
			if (line.Length == 0)
				continue;

			string[] values = line.Split(m_Separator);
			if (OutRow == 0)
				OutCol = values.Length;

			for (int i = 0; i < values.Length; i++)
			{
				m_Tokens.Add(values[i]);
				m_Tokens.Add(i < values.Length - 1 ? m_Separator.ToString() : "\n");
			}
			OutRow++;
		}

		return OutRow > 0;
	}

	/// <summary>
	/// Returns the next token and moves past it. Every caller passes 0; the argument is not used.
	/// Past the end of the text it returns an empty string.
	/// </summary>
	public string getTok(int InUnused)
	{
		if (m_Tokens == null || m_Cursor >= m_Tokens.Count)
			return string.Empty;

		return m_Tokens[m_Cursor++];
	}
}
