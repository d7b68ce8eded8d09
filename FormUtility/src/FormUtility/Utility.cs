/*
 * Collects helpers for WPF forms, with a value converter and plain data classes at the end.
 * Persian-calendar dates travel as "day/month/year" text: MiladiToShamsi builds that text, and the
 * DateTime overloads of the ShamsiGet methods pass it to the string overloads, which split it on
 * '/'. The tree helpers treat each TreeViewItem's Name as a path, where a child's name is its
 * parent's name plus two more characters, so nodes can be found by prefix without parent links.
 * The image helpers move pictures between WPF ImageSource and System.Drawing Image through
 * in-memory BMP or PNG streams, and the byte and file helpers build on those streams.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using Image = System.Drawing.Image;
using Size = System.Windows.Size;

using System.Globalization;




namespace FormUtility
{
	public class Utility
	{
      public int Step=0;
       public Utility()
        {
            Step = 3;
        }
		 
		 #region Shamsi
		 /// <summary>
		 /// Asks PersianCalendar for the month (1 to 12) of dt and uses it as a zero-based index
		 /// into the twelve Persian month names.
		 /// </summary>
		 public string ShamsiGetMonthName(DateTime dt)
		 {
			string[] strMonthName = new string[12]{"فروردين","ارديبهشت","خرداد","تير","مرداد","شهريور","مهر","آبان",
			"آذر","دي","بهمن","اسفند"};

			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
			int intMonthOfYear = pc.GetMonth(dt);
			return strMonthName[intMonthOfYear - 1];
		}
        /// <summary>
        /// Returns the same twelve month names as a new list, in calendar order, so index i holds
        /// month i + 1.
        /// </summary>
        public List<string> ShamsiGetMonthName()
        {
            string[] strMonthName = new string[12]{"فروردين","ارديبهشت","خرداد","تير","مرداد","شهريور","مهر","آبان",
			"آذر","دي","بهمن","اسفند"};


            return strMonthName.ToList();
        }
		
		 /// <summary>
		 /// PersianCalendar.GetDayOfWeek gives the same weekday as the Gregorian calendar, so the
		 /// real work is the name lookup in GetPersianDay.
		 /// </summary>
		 public string ShamsiGetDayName(DateTime dt)
		 {
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DayOfWeek intDayOfWeek = pc.GetDayOfWeek(dt);
			return GetPersianDay(intDayOfWeek);
			
		}

         /// <summary>
         /// The name array starts at Saturday, the first day of the Persian week, so each DayOfWeek
         /// value is mapped case by case rather than used as an index. Every defined weekday has a
         /// case, so the empty result is only returned for an out-of-range enum value.
         /// </summary>
         public string GetPersianDay(DayOfWeek day)
        {
            string[] Days = new string[] { "شنبه", "يكشنبه", "دوشنبه", "سه شنبه", "چهارشنبه", "پنجشنبه", "جمعه" };
            
            string result = "";
            switch (day)
            {
                case DayOfWeek.Friday:
                    result = Days[6];
                    break;
                case DayOfWeek.Saturday:
                    result = Days[0];
                    break;
                case DayOfWeek.Sunday:
                    result = Days[1];
                    break;
                case DayOfWeek.Monday:
                    result = Days[2];
                    break;
                case DayOfWeek.Tuesday:
                    result = Days[3];
                    break;
                case DayOfWeek.Wednesday:
                    result = Days[4];
                    break;
                case DayOfWeek.Thursday:
                    result = Days[5];
                    break;
            }
            return result;
        }

		 /// <summary>
		 /// Expects "day/month/year" text and returns "month/year" with the parts kept as written,
		 /// for example "5/03/1400" gives "03/1400". Text with fewer than three parts throws
		 /// IndexOutOfRangeException.
		 /// </summary>
		 public string ShamsiGetMonthYear(string Shamsi)
		 {
			 System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();

            Shamsi = Shamsi.Trim();

            string[] date = Shamsi.Split('/');
            return date[1] + "/" + date[2];

		}
		
		/// <summary>
		/// The year is the third part of the day/month/year text. int.Parse throws on a part that
		/// is not a number.
		/// </summary>
		public int ShamsiGetYear(string Shamsi)
		{
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            Shamsi = Shamsi.Trim();
            string[] date = Shamsi.Split('/');
            int sal = int.Parse(date[2]);
            return sal;
		}
		
		/// <summary>
		/// int.Parse accepts leading zeros, so the "0" that MiladiToShamsi puts before the month
		/// does no harm here: "010" parses as 10.
		/// </summary>
		public int ShamsiGetMonth(string Shamsi)
		{
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            Shamsi = Shamsi.Trim();
            string[] date = Shamsi.Split('/');
            int month = int.Parse(date[1]);
            return month;
		}
	 	/// <summary>
	 	/// The day is the first part of the text, the reverse of the year-first order
	 	/// PersianCalendar itself uses.
	 	/// </summary>
	 	public int ShamsiGetDay(string Shamsi)
		{
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            Shamsi = Shamsi.Trim();
            string[] date = Shamsi.Split('/');
            int day = int.Parse(date[0]);
            return day;

		}

         /// <summary>
         /// Converts the Gregorian date to Persian text first and reuses the string overload, so
         /// the result keeps the month padding added by MiladiToShamsi.
         /// </summary>
         public string ShamsiGetMonthYear(DateTime dt)
		 {
             return ShamsiGetMonthYear(MiladiToShamsi(dt));
		}
		
		public int ShamsiGetYear(DateTime dt)
		{
             return ShamsiGetYear(MiladiToShamsi(dt));
		}
		
		public int ShamsiGetMonth(DateTime dt)
		{
            return ShamsiGetMonth(MiladiToShamsi(dt));
		}
	 	public int ShamsiGetDay(DateTime dt)
		{
			 return ShamsiGetDay(MiladiToShamsi(dt));

		}
	 /// <summary>
	 /// Parses day/month/year Persian text and builds the Gregorian DateTime at midnight.
	 /// </summary>
	 public DateTime ShamsiToMiladi(string Shamsi)
		 {
			 
			System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();

            Shamsi = Shamsi.Trim();
            string[] date = Shamsi.Split('/');
            int sal = int.Parse(date[2]);
            int month = int.Parse(date[1]);
            int day = int.Parse(date[0]);
            DateTime result = DateTime.Now;
            // A year of 1200 or less, or a month of 0 or below, is not converted: the method then
            // returns DateTime.Now as set above, so such input cannot be told apart from today's
            // date by the result alone.
            if (sal > 1200 && month > 0)
                result = pc.ToDateTime(sal, month, day, 0, 0, 0, 0);
            return result;
		}
	  /// <summary>
	  /// Builds "day/0month/year" from the PersianCalendar parts. The "0" is added as text before
	  /// every month, so month 7 gives "07" and month 11 gives "011"; the parsers above still read
	  /// both.
	  /// </summary>
	  public string MiladiToShamsi(DateTime time)
		{
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
             return pc.GetDayOfMonth(time) + "/" + '0'+pc.GetMonth(time) + "/" + pc.GetYear(time);
		}





		#endregion

        #region Number
        /// <summary>
        /// Puts thousands separators into a number typed or computed as text, e.g. "1234567.5"
        /// gives "1,234,567.5". Separators already in the text are dropped first, as the forms'
        /// GotFocus handlers do, so it can be applied again. Text that is not a plain number
        /// comes back as it was.
        /// </summary>
        public static string Seprate(string Text)
        {
            // Commas are removed first so a value that already has separators is not split twice.
            string plain = Text.Replace(",", "").Trim();
            int dot = plain.IndexOf('.');
            string whole = dot < 0 ? plain : plain.Substring(0, dot);
            string fraction = dot < 0 ? "" : plain.Substring(dot);
            string sign = whole.StartsWith("-") ? "-" : "";
            whole = whole.Substring(sign.Length);
            // Only an optional leading minus, at least one digit and an optional fraction of
            // digits pass; anything else, such as "-" alone or "12a", returns the original Text
            // unchanged, commas included.
            if (whole.Length == 0 || !whole.All(char.IsDigit) || !fraction.Skip(1).All(char.IsDigit))
                return Text;
            // Commas are inserted from the right so earlier insert positions stay valid. For
            // "1234567", i starts at 4 giving "1234,567", then 1 giving "1,234,567"; i never
            // reaches 0, so no leading comma.
            for (int i = whole.Length - 3; i > 0; i -= 3)
                whole = whole.Insert(i, ",");
            return sign + whole + fraction;
        }
        #endregion
	  /// <summary>
	  /// The parent's name is the item's name with its last two characters removed; a name shorter
	  /// than two characters makes Remove throw.
	  /// </summary>
	  public TreeViewItem GetParentOfNode(TreeViewItem RootItem, TreeViewItem Item)
        {
            string ParentName = Item.Name.Remove(Item.Name.Length - 2);
            return FindNode(RootItem, ParentName);
        }

        /// <summary>
        /// Walks down the tree, at each level entering only the first child whose name is a prefix
        /// of the target. Returns null when no child matches or the path runs into a leaf, so the
        /// search depends on the naming rule.
        /// </summary>
        public TreeViewItem FindNode(TreeViewItem RootItem, String name)
        {


            if (RootItem.Name == name)
                return RootItem;
            else if (RootItem.Items.Count > 0)
            {
                for (int i = 0; i < RootItem.Items.Count; i++)
                {
                    if (((TreeViewItem)RootItem.Items[i]).Name == name)
                        return (TreeViewItem)(RootItem.Items[i]);
                      
                    if(name.StartsWith(((TreeViewItem)RootItem.Items[i]).Name))
                    {
                        return FindNode((TreeViewItem)RootItem.Items[i], name);
                    }

                }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Gathers every descendant of item, not the item itself, in depth-first pre-order: each
        /// child comes before its own children.
        /// </summary>
        public List<TreeViewItem> GetNodeChildren(TreeViewItem item)
        {
            List<TreeViewItem> Result = new List<TreeViewItem>();

            GetNodeChildrenRec(ref Result, item);
            return Result;

        }

        private void GetNodeChildrenRec(ref List<TreeViewItem> list, TreeViewItem item)
        {
            if (item.Items.Count > 0)
            {
                foreach (TreeViewItem child in item.Items)
                {
                    list.Add(child);
                    GetNodeChildrenRec(ref list, child);
                }
            }
        }

        /// <summary>
        /// Returns the names, without their first character, of item and all its descendants whose
        /// header checkbox is checked. Every header must be a TreeViewCheckableItem, and
        /// IsChecked.Value throws when a checkbox is in the indeterminate (null) state.
        /// </summary>
        public List<string> GetSelectedNodeName(TreeViewItem item)
        {
            List<string> Result = new List<string>();

            GetSelectedNodeNameRec(ref Result, item);
            return Result;

        }

        private void GetSelectedNodeNameRec(ref List<string> list, TreeViewItem item)
        {
            if (((TreeViewCheckableItem)item.Header).chSelect.IsChecked.Value)
                if (!list.Contains(item.Name.Remove(0, 1)))
                    list.Add(item.Name.Remove(0, 1));
            if (item.Items.Count > 0)
            {
                foreach (TreeViewItem child in item.Items)
                {
                    // Each child is tested here and again as the root of its own recursive call,
                    // so the Contains checks keep each name in the list once.
                    if (((TreeViewCheckableItem)child.Header).chSelect.IsChecked.Value)
                        if (!list.Contains(child.Name.Remove(0, 1)))
                            list.Add(child.Name.Remove(0, 1));
                    GetSelectedNodeNameRec(ref list, child);
                }
            }
        }


        /// <summary>
        /// Checks every descendant's checkbox but leaves Item's own checkbox as it is.
        /// </summary>
        public void CheckNodeChildren(ref TreeViewItem Item)
        {
            if (Item.Items.Count > 0)
            {



                for (int i = 0; i < Item.Items.Count; i++)
                {
                    TreeViewItem item = (TreeViewItem)Item.Items[i];

                    ((TreeViewCheckableItem)item.Header).chSelect.IsChecked = true;
                    CheckNodeChildren(ref item);

                }
            }
        }
        /// <summary>
        /// Mirror of CheckNodeChildren: clears every descendant's checkbox, leaving Item's own
        /// state alone.
        /// </summary>
        public void UnCheckNodeChildren(ref TreeViewItem Item)
        {
            if (Item.Items.Count > 0)
            {



                for (int i = 0; i < Item.Items.Count; i++)
                {
                    TreeViewItem item = (TreeViewItem)Item.Items[i];
                    ((TreeViewCheckableItem)item.Header).chSelect.IsChecked = false;
                    UnCheckNodeChildren(ref item);
                }
            }
        }

        
        /// <summary>
        /// Encodes the source as a single-frame BMP in memory and decodes it with GDI+. A source
        /// that is not a BitmapSource becomes null at the as cast.
        /// </summary>
        public Image ImageSourceToBitmap(ImageSource imagesource)
        {
           
            var bmp = new MemoryStream();


            var encoder = new BmpBitmapEncoder();

            encoder.Frames.Add(BitmapFrame.Create(imagesource as BitmapSource));
            encoder.Save(bmp);

            bmp.Flush();
            // Rewinds the stream, since encoding left the position at the end and FromStream reads
            // from the current position.
            bmp.Seek(0, System.IO.SeekOrigin.Begin);


            return System.Drawing.Image.FromStream(bmp);
           
        }
        
        /// <summary>
        /// Renders a live element to a bitmap. Its layout transform and margin are changed for the
        /// render and put back afterwards, so the element on screen ends up unchanged.
        /// </summary>
        public ImageSource ToImageSource(FrameworkElement obj)
        {
           
            // The layout transform is cleared so the picture is taken untransformed.
            Transform transform = obj.LayoutTransform;            
            obj.LayoutTransform = null;

            
            Thickness margin = obj.Margin;
            // The left and top margins become zero and the right and bottom keep their difference
            // from them, so the content is drawn from the bitmap's origin.
            obj.Margin = new Thickness(0, 0,
                margin.Right - margin.Left, margin.Bottom - margin.Top); 

            
            Size size = new Size(obj.DesiredSize.Width, obj.DesiredSize.Height);
            obj.Measure(size);
            obj.Arrange(new Rect(size));

           
            // The pixel size comes from DesiredSize after the Measure/Arrange pass above, scaled
            // to 300 DPI, and the bitmap is rendered at 300 DPI.
            RenderTargetBitmap bmp = new RenderTargetBitmap(
                (int)(obj.DesiredSize.Width * 300 / 96),
                (int)(obj.DesiredSize.Height * 300 / 96),
                300, 300, PixelFormats.Pbgra32);
            bmp.Render(obj);

           
            obj.LayoutTransform = transform;
            obj.Margin = margin;

           
            return bmp;           
        }

        
        /// <summary>
        /// RotateFlip changes the image passed in, so the caller's image is left mirrored too, and
        /// the returned Bitmap is a separate drawn copy of that mirrored picture.
        /// </summary>
        public Image ImageFlipX(Image bmpPicture)
        {
            Bitmap bmp = new Bitmap(bmpPicture.Width, bmpPicture.Height);
            bmpPicture.RotateFlip(RotateFlipType.RotateNoneFlipX);
            Graphics g = Graphics.FromImage(bmp);
            g.DrawImage(bmpPicture, 0, 0);

            g.InterpolationMode = InterpolationMode.High;
            g.Dispose();
            return bmp;
        }
		
        
        /// <summary>
        /// Saves the GDI+ image as PNG into a memory stream and hands that stream to a BitmapImage
        /// between BeginInit and EndInit.
        /// </summary>
        public ImageSource ImageToImageSource(Image image)
        {
            BitmapImage bitmapImage= new BitmapImage();

            bitmapImage.BeginInit();
            MemoryStream ms = new MemoryStream();

            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();
            return bitmapImage;
        }
		
        
         /// <summary>
         /// Returns a PNG encoding of image, rewound to position 0 so it can be read at once.
         /// </summary>
         public MemoryStream ImageToStream(Image image)
        {
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            System.Windows.Controls.Image im = new System.Windows.Controls.Image();
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            MemoryStream ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
             ms.Seek(0, System.IO.SeekOrigin.Begin);
            return ms;
        }
		
		/// <summary>
        /// convert image to byte[]
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public byte[] ImageToByte(Image image)
        {
            // ToArray copies the whole buffer no matter where the position is.
            MemoryStream stream = ImageToStream(image);
            return stream.ToArray();
        }
		
		/// <summary>
        /// convert memorystream to Image
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public Image ImageFromStream(Stream stream)
        {
            stream.Position = 0;
            Image result;
            // Copies the decoded image into a new Bitmap so the result stays usable after the
            // stream is closed below. The stream must be seekable for the Position reset above.
            using (Image source = System.Drawing.Image.FromStream(stream))
                result = new Bitmap(source);
            stream.Close();
            return result;
        }
		
		/// <summary>
        /// convert byte[] to Image
        /// </summary>
        /// <param name="Content"></param>
        /// <returns></returns>
        public Image ImageFrombyte(Byte[] Content)
        {

            // The stream wraps Content directly; the write puts the same bytes back in place, and
            // the position is reset to 0 before decoding.
            MemoryStream ms = new MemoryStream(Content);
            ms.Write(Content, 0, Content.Length);
            ms.Flush();
            ms.Position = 0;
            System.Drawing.Image result;
            using (System.Drawing.Image source = System.Drawing.Image.FromStream(ms))
                result = new Bitmap(source);
            ms.Close();
            return result;
        }
		
		/// <summary>
        /// save byte[] in file
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        public bool SaveContentToFile(byte[] Content, string Address)
        {
            // FileMode.Create overwrites an existing file. Any failure, such as a bad path or
            // missing rights, is reported only as false.
            try
            {
                FileStream fs = new FileStream(Address, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                fs.Write(Content, 0, Content.Length);
                fs.Flush();
                fs.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
		
		/// <summary>
        /// load file as byte[]
        /// </summary>
        /// <param name="Address"></param>
        /// <returns></returns>
        public byte[] LoadContentFromFile(string Address)
        {
            // Unlike SaveContentToFile this lets exceptions through, for example when the file
            // does not exist. The array is sized from the file length and filled by a single Read
            // call.
            FileStream fs = new FileStream(Address, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] result = new byte[fs.Length];
            fs.Read(result, 0, result.Length);
            fs.Close();
            return result;
        }
		
		/// <summary>
        /// split string
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public string[] Splite(string Str, int step)
        {
            // Cuts Str into pieces of step characters, with a shorter last piece when the length
            // is not a multiple. For "abcdefg" and step 3: len 7, n = 3, giving "abc", "def", "g".
            // An empty string gives an empty array and a step of 0 throws DivideByZeroException.
            int i = 0;
            int len = Str.Length;
            if (len % step == 0)
            {
                int n = len / step;
                string[] Result = new string[n];
                for (i = 0; i < n; i++)
                    Result[i] = Str.Substring(i * step, step);
                return Result;
            }

            else
            {
                int n = len / step + 1;
                string[] Result = new string[n];
                for (i = 0; i < n - 1; i++)
                    Result[i] = Str.Substring(i * step, step);
                Result[n - 1] = Str.Substring((n - 1) * step);
                return Result;
            }
        }
		
		/// <summary>
        /// get the type of file
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public string GetFileType(string FileName)
        {
            // Returns the text after the last dot, for example "a.b.txt" gives "txt"; with no dot
            // it returns "". A name like ".config" gives "config".
            string[] FileType = FileName.Split('.');
            if (FileType.Length > 1)
                return FileType[FileType.Length - 1];
            else
                return "";
        }
        /// <summary>
        /// Get file name from Adderss
        /// </summary>
        /// <param name="Adress"></param>
        /// <returns></returns>
        public string GetFileName(string Adress)
        {
            // Splits only on backslashes, so a path using forward slashes comes back whole.
            string[] AD=Adress.Split('\\');
            return AD[AD.Length - 1];

          
          }

        /// <summary>
        /// Get file name from Adderss
        /// </summary>
        /// <param name="Adress"></param>
        /// <returns></returns>
        public string GetFileNameWithoutExtension(string Adress)
        {
            // FileInfo.Extension includes the dot, so removing its length from the end of Name
            // drops "report.pdf" to "report".
            FileInfo info = new FileInfo(Adress);
            return info.Name.Remove(info.Name.Length - info.Extension.Length);



        }

    }

    



    /// <summary>
    /// Yields true when the item is the last container among its parent's items, as a bool for use
    /// in bindings.
    /// </summary>
    public class TreeViewLineConverter : IValueConverter
    {
        public object Convert(object value,
              System.Type targetType,
              object parameter,
              System.Globalization.CultureInfo culture)
        {
            TreeViewItem item = (TreeViewItem)value;
            // ItemsControlFromItemContainer gives the TreeView or the parent TreeViewItem holding
            // this item, whose generator turns the container back into an index.
            ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(item);
            return parent.ItemContainerGenerator.IndexFromContainer(item) == parent.Items.Count - 1;
        }

        public object ConvertBack(object value,
              System.Type targetType,
              object parameter,
              System.Globalization.CultureInfo culture)
        {
            // The binding is one-way only: any attempt to convert back throws.
            throw new Exception("The method or operation is not implemented.");
        }
    }
	
    /// <summary>
    /// Holds three lookups keyed by int, all created empty in the constructor so they are never
    /// null afterwards.
    /// </summary>
    public class RemainFormInfo
    {
        public Dictionary<int, string> Kind;
        public Dictionary<int, string> Materials;
        public Dictionary<int, List<int>> KindMaterials;

        public RemainFormInfo()
        {
            Kind = new Dictionary<int, string>();
            Materials = new Dictionary<int, string>();
            KindMaterials = new Dictionary<int, List<int>>();
        }
    }
    /// <summary>
    /// Value is not part of the text built by ToString. Equals and GetHashCode are not overridden,
    /// so as a dictionary key two Send objects with equal fields count as different keys.
    /// </summary>
    public class Send
    {
        public int SourceCompany;
        public int SourceUnit;
        public int DestType;
        public int DestCompany;
        public int DestUnit;
        public double Value;
        public Send()
        {

        }

        /// <summary>
        /// Declared without override, so this method hides object.ToString; it runs only when
        /// called on a variable typed as Send, and returns the five ids joined with '&amp;'.
        /// </summary>
        public string ToString()
        {
            return SourceCompany + "&" + SourceUnit + "&" + DestType + "&" + DestCompany + "&" + DestUnit;
        }
    }
    /// <summary>
    /// Same shape as Send with the type field leading the source side; the same key equality and
    /// ToString rules apply.
    /// </summary>
    public class Recieve
    {
        public int SourceType;
        public int SourceCompany;
        public int SourceUnit;
        public int DestCompany;
        public int DestUnit;
        public double Value;
        public Recieve()
        {

        }

        public string ToString()
        {
            return SourceType + "&" + SourceCompany + "&" + SourceUnit + "&" + DestCompany + "&" + DestUnit;
        }
    }
    /// <summary>
    /// Three maps created empty in the constructor: string keys to doubles, and Send or Recieve
    /// objects to doubles, matched by reference.
    /// </summary>
    public class MyUsedFormData
    {
        public Dictionary<string, double> UnitMaterials;
        public Dictionary<Send, double> Sends;
        public Dictionary<Recieve, double> Recives;

        public MyUsedFormData()
        {
            UnitMaterials = new Dictionary<string, double>();
            Sends = new Dictionary<Send, double>();
            Recives = new Dictionary<Recieve, double>();
        }
    }

    /// <summary>
    /// Koll maps a string to a dictionary whose key is an id/text pair and whose value is an array
    /// of such pairs; both maps start empty.
    /// </summary>
    public class MyUsedFormInfo
    {
       public Dictionary<int, string> Materials;
       public Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>> Koll;

        public MyUsedFormInfo()
        {
            Materials = new Dictionary<int, string>();
            Koll = new Dictionary<string, Dictionary<KeyValuePair<int, string>, KeyValuePair<int, string>[]>>();
        }

    }

}
