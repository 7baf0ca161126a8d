/*
 * Keeps two running sums for each id read from XML nodes: one for the current row and one overall.
 * Load must run first to build the id list. Add feeds both sums, and ClearRow resets only the row
 * sums between rows. Index-based accessors read values back in the order the nodes came.
 */
using System;
using System.Collections.Specialized;
using System.Xml.XPath;
using System.Collections;

namespace SOLNOVO.CP
{
	public class SeznamMen
{
	private HybridDictionary _sumyRow = new HybridDictionary();
	private HybridDictionary _sumy = new HybridDictionary();
	/// <summary>
	/// _nazvyMen and _idMen are filled in step, so the same index gives an id and its zkratka.
	/// </summary>
	private ArrayList _nazvyMen = new ArrayList();
	private ArrayList _idMen = new ArrayList();

	public SeznamMen()
	{
	}

	public void Load(XPathNodeIterator list)
	{
		_sumyRow.Clear();
		_sumy.Clear();
		_nazvyMen.Clear();
		_idMen.Clear();

		while (list.MoveNext())
		{
			string id = list.Current.GetAttribute("mena_id", "");
			string zkratka = list.Current.GetAttribute("zkratka", "");
			// A repeated mena_id makes this Add throw, leaving the lists with only the earlier
			// entries.
			_sumy.Add(id, 0);
			_sumyRow.Add(id, 0);
			_idMen.Add(id);
			_nazvyMen.Add(zkratka);
		}
	}

    public void ClearRow()
    {
        for(int i=0;i<_idMen.Count;i++)
        {
            _sumyRow[_idMen[i].ToString()]=0;
        }
    }


	public int ID(int index)
	{
		return Convert.ToInt32(_idMen[index]);
	}

	public String Name(int index)
	{
		return _nazvyMen[index].ToString();
	}


	public int Count
	{	
		get { return _idMen.Count; }
	}

	public void Add(object amount, object id)
	{
		double temp;
		string key;

		// A null amount is skipped. Otherwise both the row sum and the overall sum for id grow, so
		// amounts 10 and 5 give 15 in each.
		if (amount != null)
		{
			key = id.ToString();
			temp = Convert.ToDouble(amount);
			temp = temp + Convert.ToDouble(_sumyRow[key]);
			_sumyRow[key] = temp;
			temp = Convert.ToDouble(amount) + Convert.ToDouble(_sumy[key]);
			_sumy[key] = temp;
		}
	}

	public object SumRow(int index)
	{
		object sum = _sumyRow[_idMen[index].ToString()];
		// Zero, including a sum never added to, is reported as null rather than 0.
		if (Convert.ToDouble(sum) == 0)
			return null;
		else 
			return sum;
	}

	public object Sum(int index)
	{
		object sum = _sumy[_idMen[index].ToString()];
		if (Convert.ToDouble(sum) == 0)
			return null;
		else 
			return sum;
	}

	public object Sum(int index, string id)
	{
		// The overall sum is returned only when the id stored at index matches id; otherwise the
		// result is null.
		if (_idMen[index].ToString().Equals(id))
			return Sum(index);
		else 
			return null;
	}
}
}
