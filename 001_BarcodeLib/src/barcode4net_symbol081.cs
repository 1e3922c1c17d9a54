namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Data type to hold a bar that is one character in the selected symbology.
	/// </summary>
	internal class barcode4net_symbol081
	{
		/// <summary>
		/// The default constructor.
		/// </summary>
		public barcode4net_symbol081()
		{
		}

		/// <summary>
		/// Element Constructor.
		/// </summary>
		public barcode4net_symbol081(char symbol, int checkValue, byte[] bars)
		{
			mSymbol = symbol;
			mCheckValue = checkValue;
			// The array is kept by reference, so later changes by the caller show through Pattern.
			mPattern = bars;
		}

		#region Privat fields

		protected char mSymbol;
		protected int mCheckValue;
		protected byte[] mPattern;

		#endregion

		#region Public proprties

		///<summary>
		/// The traditional bar pattern symbol.
		/// </summary>
		public char Symbol 
		{ 
			get{ return mSymbol; }
			set{ mSymbol = value; }
		}
		///<summary>
		/// The modulo checksum value of the symbol.
		/// </summary>
		public int CheckValue 
		{ 
			get{ return mCheckValue; }
			set{ mCheckValue = value; }
		}
		///<summary>
		/// The element pattern of the bar character.
		/// </summary>
		public byte[] Pattern 
		{ 
			get{ return mPattern; }
			set{ mPattern = value; }
		}
		#endregion
		#region Public methods

		/// <summary>
		/// With k of 1 the pattern values are summed; otherwise each element above 1 counts as k
		/// and the rest as 1. Pattern {1,2,1,1} gives 5 for k 1 and 5.5 for k 2.5. A null pattern
		/// gives 0.
		/// </summary>
		virtual public float CalculateWidth(float k)
		{
			float w = 0;
			float n = 1.0f;
			if (mPattern != null)
			{
				if (k == 1.0f)
				{
					for (int i = 0;i < mPattern.Length;i++)
					{
						w += mPattern[i];
					}
				}
				else
				{
					for (int i = 0;i < mPattern.Length;i++)
					{
						if (mPattern[i] > 1)
						{
							w += k * n;
						}
						else
						{
							w += n;
						}
					}
				}
			}
			return w;
		}
		#endregion
	}
}
