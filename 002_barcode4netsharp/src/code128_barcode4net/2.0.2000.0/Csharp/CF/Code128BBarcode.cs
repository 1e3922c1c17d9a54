namespace GARSALIX.Barcode4NET
{
	/// <summary>This is a barcode Code128B. It is implemented as a <seealso cref="Code128Barcode"/>.
	/// </summary>
	public class Code128BBarcode:Code128Barcode
	{
		///<summary>
		/// Zero argument constructor
		///</summary>
		public Code128BBarcode() : base()
		{
		}

		public Code128BBarcode(string data): base(data)
		{
		}

		protected override void Initialize()
		{
			base.Initialize ();

			startSymbol=((char)253);

			allowedSymbols=" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\u007F\u00F0\u00F1\u00F2\u00F3\u00F4";


			barcodeSymbols[' ']=new BarcodeSymbols.Symbol(' ',0,new byte[]{2,1,2,2,2,2});
			barcodeSymbols['!']=new BarcodeSymbols.Symbol('!',1,new byte[]{2,2,2,1,2,2});
			barcodeSymbols['"']=new BarcodeSymbols.Symbol('"',2,new byte[]{2,2,2,2,2,1});
			barcodeSymbols['#']=new BarcodeSymbols.Symbol('#',3,new byte[]{1,2,1,2,2,3});
			barcodeSymbols['$']=new BarcodeSymbols.Symbol('$',4,new byte[]{1,2,1,3,2,2});
			barcodeSymbols['%']=new BarcodeSymbols.Symbol('%',5,new byte[]{1,3,1,2,2,2});
			barcodeSymbols['&']=new BarcodeSymbols.Symbol('&',6,new byte[]{1,2,2,2,1,3});
			barcodeSymbols['\'']=new BarcodeSymbols.Symbol('\'',7,new byte[]{1,2,2,3,1,2});
			barcodeSymbols['(']=new BarcodeSymbols.Symbol('(',8,new byte[]{1,3,2,2,1,2});
			barcodeSymbols[')']=new BarcodeSymbols.Symbol(')',9,new byte[]{2,2,1,2,1,3});
			barcodeSymbols['*']=new BarcodeSymbols.Symbol('*',10,new byte[]{2,2,1,3,1,2});
			barcodeSymbols['+']=new BarcodeSymbols.Symbol('+',11,new byte[]{2,3,1,2,1,2});
			barcodeSymbols[',']=new BarcodeSymbols.Symbol(',',12,new byte[]{1,1,2,2,3,2});
			barcodeSymbols['-']=new BarcodeSymbols.Symbol('-',13,new byte[]{1,2,2,1,3,2});
			barcodeSymbols['.']=new BarcodeSymbols.Symbol('.',14,new byte[]{1,2,2,2,3,1});
			barcodeSymbols['/']=new BarcodeSymbols.Symbol('/',15,new byte[]{1,1,3,2,2,2});
			barcodeSymbols['0']=new BarcodeSymbols.Symbol('0',16,new byte[]{1,2,3,1,2,2});
			barcodeSymbols['1']=new BarcodeSymbols.Symbol('1',17,new byte[]{1,2,3,2,2,1});
			barcodeSymbols['2']=new BarcodeSymbols.Symbol('2',18,new byte[]{2,2,3,2,1,1});
			barcodeSymbols['3']=new BarcodeSymbols.Symbol('3',19,new byte[]{2,2,1,1,3,2});
			barcodeSymbols['4']=new BarcodeSymbols.Symbol('4',20,new byte[]{2,2,1,2,3,1});
			barcodeSymbols['5']=new BarcodeSymbols.Symbol('5',21,new byte[]{2,1,3,2,1,2});
			barcodeSymbols['6']=new BarcodeSymbols.Symbol('6',22,new byte[]{2,2,3,1,1,2});
			barcodeSymbols['7']=new BarcodeSymbols.Symbol('7',23,new byte[]{3,1,2,1,3,1});
			barcodeSymbols['8']=new BarcodeSymbols.Symbol('8',24,new byte[]{3,1,1,2,2,2});
			barcodeSymbols['9']=new BarcodeSymbols.Symbol('9',25,new byte[]{3,2,1,1,2,2});
			barcodeSymbols[':']=new BarcodeSymbols.Symbol(':',26,new byte[]{3,2,1,2,2,1});
			barcodeSymbols[';']=new BarcodeSymbols.Symbol(';',27,new byte[]{3,1,2,2,1,2});
			barcodeSymbols['<']=new BarcodeSymbols.Symbol('<',28,new byte[]{3,2,2,1,1,2});
			barcodeSymbols['=']=new BarcodeSymbols.Symbol('=',29,new byte[]{3,2,2,2,1,1});
			barcodeSymbols['>']=new BarcodeSymbols.Symbol('>',30,new byte[]{2,1,2,1,2,3});
			barcodeSymbols['?']=new BarcodeSymbols.Symbol('?',31,new byte[]{2,1,2,3,2,1});
			barcodeSymbols['@']=new BarcodeSymbols.Symbol('@',32,new byte[]{2,3,2,1,2,1});
			barcodeSymbols['A']=new BarcodeSymbols.Symbol('A',33,new byte[]{1,1,1,3,2,3});
			barcodeSymbols['B']=new BarcodeSymbols.Symbol('B',34,new byte[]{1,3,1,1,2,3});
			barcodeSymbols['C']=new BarcodeSymbols.Symbol('C',35,new byte[]{1,3,1,3,2,1});
			barcodeSymbols['D']=new BarcodeSymbols.Symbol('D',36,new byte[]{1,1,2,3,1,3});
			barcodeSymbols['E']=new BarcodeSymbols.Symbol('E',37,new byte[]{1,3,2,1,1,3});
			barcodeSymbols['F']=new BarcodeSymbols.Symbol('F',38,new byte[]{1,3,2,3,1,1});
			barcodeSymbols['G']=new BarcodeSymbols.Symbol('G',39,new byte[]{2,1,1,3,1,3});
			barcodeSymbols['H']=new BarcodeSymbols.Symbol('H',40,new byte[]{2,3,1,1,1,3});
			barcodeSymbols['I']=new BarcodeSymbols.Symbol('I',41,new byte[]{2,3,1,3,1,1});
			barcodeSymbols['J']=new BarcodeSymbols.Symbol('J',42,new byte[]{1,1,2,1,3,3});
			barcodeSymbols['K']=new BarcodeSymbols.Symbol('K',43,new byte[]{1,1,2,3,3,1});
			barcodeSymbols['L']=new BarcodeSymbols.Symbol('L',44,new byte[]{1,3,2,1,3,1});
			barcodeSymbols['M']=new BarcodeSymbols.Symbol('M',45,new byte[]{1,1,3,1,2,3});
			barcodeSymbols['N']=new BarcodeSymbols.Symbol('N',46,new byte[]{1,1,3,3,2,1});
			barcodeSymbols['O']=new BarcodeSymbols.Symbol('O',47,new byte[]{1,3,3,1,2,1});
			barcodeSymbols['P']=new BarcodeSymbols.Symbol('P',48,new byte[]{3,1,3,1,2,1});
			barcodeSymbols['Q']=new BarcodeSymbols.Symbol('Q',49,new byte[]{2,1,1,3,3,1});
			barcodeSymbols['R']=new BarcodeSymbols.Symbol('R',50,new byte[]{2,3,1,1,3,1});
			barcodeSymbols['S']=new BarcodeSymbols.Symbol('S',51,new byte[]{2,1,3,1,1,3});
			barcodeSymbols['T']=new BarcodeSymbols.Symbol('T',52,new byte[]{2,1,3,3,1,1});
			barcodeSymbols['U']=new BarcodeSymbols.Symbol('U',53,new byte[]{2,1,3,1,3,1});
			barcodeSymbols['V']=new BarcodeSymbols.Symbol('V',54,new byte[]{3,1,1,1,2,3});
			barcodeSymbols['W']=new BarcodeSymbols.Symbol('W',55,new byte[]{3,1,1,3,2,1});
			barcodeSymbols['X']=new BarcodeSymbols.Symbol('X',56,new byte[]{3,3,1,1,2,1});
			barcodeSymbols['Y']=new BarcodeSymbols.Symbol('Y',57,new byte[]{3,1,2,1,1,3});
			barcodeSymbols['Z']=new BarcodeSymbols.Symbol('Z',58,new byte[]{3,1,2,3,1,1});
			barcodeSymbols['[']=new BarcodeSymbols.Symbol('[',59,new byte[]{3,3,2,1,1,1});
			barcodeSymbols['\\']=new BarcodeSymbols.Symbol('\\',60,new byte[]{3,1,4,1,1,1});
			barcodeSymbols[']']=new BarcodeSymbols.Symbol(']',61,new byte[]{2,2,1,4,1,1});
			barcodeSymbols['^']=new BarcodeSymbols.Symbol('^',62,new byte[]{4,3,1,1,1,1});
			barcodeSymbols['_']=new BarcodeSymbols.Symbol('_',63,new byte[]{1,1,1,2,2,4});
			barcodeSymbols['`']=new BarcodeSymbols.Symbol('`',64,new byte[]{1,1,1,4,2,2});
			barcodeSymbols['a']=new BarcodeSymbols.Symbol('a',65,new byte[]{1,2,1,1,2,4});
			barcodeSymbols['b']=new BarcodeSymbols.Symbol('b',66,new byte[]{1,2,1,4,2,1});
			barcodeSymbols['c']=new BarcodeSymbols.Symbol('c',67,new byte[]{1,4,1,1,2,2});
			barcodeSymbols['d']=new BarcodeSymbols.Symbol('d',68,new byte[]{1,4,1,2,2,1});
			barcodeSymbols['e']=new BarcodeSymbols.Symbol('e',69,new byte[]{1,1,2,2,1,4});
			barcodeSymbols['f']=new BarcodeSymbols.Symbol('f',70,new byte[]{1,1,2,4,1,2});
			barcodeSymbols['g']=new BarcodeSymbols.Symbol('g',71,new byte[]{1,2,2,1,1,4});
			barcodeSymbols['h']=new BarcodeSymbols.Symbol('h',72,new byte[]{1,2,2,4,1,1});
			barcodeSymbols['i']=new BarcodeSymbols.Symbol('i',73,new byte[]{1,4,2,1,1,2});
			barcodeSymbols['j']=new BarcodeSymbols.Symbol('j',74,new byte[]{1,4,2,2,1,1});
			barcodeSymbols['k']=new BarcodeSymbols.Symbol('k',75,new byte[]{2,4,1,2,1,1});
			barcodeSymbols['l']=new BarcodeSymbols.Symbol('l',76,new byte[]{2,2,1,1,1,4});
			barcodeSymbols['m']=new BarcodeSymbols.Symbol('m',77,new byte[]{4,1,3,1,1,1});
			barcodeSymbols['n']=new BarcodeSymbols.Symbol('n',78,new byte[]{2,4,1,1,1,2});
			barcodeSymbols['o']=new BarcodeSymbols.Symbol('o',79,new byte[]{1,3,4,1,1,1});
			barcodeSymbols['p']=new BarcodeSymbols.Symbol('p',80,new byte[]{1,1,1,2,4,2});
			barcodeSymbols['q']=new BarcodeSymbols.Symbol('q',81,new byte[]{1,2,1,1,4,2});
			barcodeSymbols['r']=new BarcodeSymbols.Symbol('r',82,new byte[]{1,2,1,2,4,1});
			barcodeSymbols['s']=new BarcodeSymbols.Symbol('s',83,new byte[]{1,1,4,2,1,2});
			barcodeSymbols['t']=new BarcodeSymbols.Symbol('t',84,new byte[]{1,2,4,1,1,2});
			barcodeSymbols['u']=new BarcodeSymbols.Symbol('u',85,new byte[]{1,2,4,2,1,1});
			barcodeSymbols['v']=new BarcodeSymbols.Symbol('v',86,new byte[]{4,1,1,2,1,2});
			barcodeSymbols['w']=new BarcodeSymbols.Symbol('w',87,new byte[]{4,2,1,1,1,2});
			barcodeSymbols['x']=new BarcodeSymbols.Symbol('x',88,new byte[]{4,2,1,2,1,1});
			barcodeSymbols['y']=new BarcodeSymbols.Symbol('y',89,new byte[]{2,1,2,1,4,1});
			barcodeSymbols['z']=new BarcodeSymbols.Symbol('z',90,new byte[]{2,1,4,1,2,1});
			barcodeSymbols['{']=new BarcodeSymbols.Symbol('{',91,new byte[]{4,1,2,1,2,1});
			barcodeSymbols['|']=new BarcodeSymbols.Symbol('|',92,new byte[]{1,1,1,1,4,3});
			barcodeSymbols['}']=new BarcodeSymbols.Symbol('}',93,new byte[]{1,1,1,3,4,1});
			barcodeSymbols['~']=new BarcodeSymbols.Symbol('~',94,new byte[]{1,3,1,1,4,1});
			barcodeSymbols[((char)127)]=new BarcodeSymbols.Symbol(((char)127),95,new byte[]{1,1,4,1,1,3});
			barcodeSymbols[((char)240)]=new BarcodeSymbols.Symbol(((char)240),102,new byte[]{4,1,1,1,3,1});
			barcodeSymbols[((char)241)]=new BarcodeSymbols.Symbol(((char)241),97,new byte[]{4,1,1,1,1,3});
			barcodeSymbols[((char)242)]=new BarcodeSymbols.Symbol(((char)242),96,new byte[]{1,1,4,3,1,1});
			barcodeSymbols[((char)243)]=new BarcodeSymbols.Symbol(((char)243),100,new byte[]{1,1,4,1,3,1});
			barcodeSymbols[((char)244)]=new BarcodeSymbols.Symbol(((char)244),98,new byte[]{4,1,1,3,1,1});
			barcodeSymbols[((char)245)]=new BarcodeSymbols.Symbol(((char)245),99,new byte[]{1,1,3,1,4,1});
			barcodeSymbols[((char)246)]=new BarcodeSymbols.Symbol(((char)246),100,new byte[]{1,1,4,1,3,1});
			barcodeSymbols[((char)253)]=new BarcodeSymbols.Symbol(((char)253),104,new byte[]{0,10,2,1,1,2,1,4});
			barcodeSymbols[((char)255)]=new BarcodeSymbols.Symbol(((char)255),0,new byte[]{2,3,3,1,1,1,2,10});
		}

	}//c
}//ns
