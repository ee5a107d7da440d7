/*
 * Reads and writes impedance recordings in a binary format made of a header followed by shot
 * records. Every field is a length-prefixed string written by BinaryWriter, and numbers are stored
 * as invariant-culture text. The header and each shot begin with a five-digit length field that is
 * first written as "00000" and filled in afterwards. ImpedanceHeader.DeSerialize reads the header,
 * scans the shots to count them and find their date range, and then leaves the stream at the first
 * shot. ImpedanceShot.DeSerialize can then be called once per shot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.VDS.Runtime
{
	public class ImpedanceData
	{
		public ImpedanceHeader Header { get; set; }
		public List<ImpedanceShot> Shots { get; set; } = new List<ImpedanceShot>();
	}


	public class ImpedanceHeader
	{
		public int Version { get; set; } = 3;

		public int Length { get; set; }
		public int Shots { get; set; }
		public string Tag { get; set; }
		public long SerialNumber { get; set; }
		public string DeviceName { get; set; }
		public string DeviceTypeNo { get; set; }
		public string VersionDtm { get; set; }
		public string VersionDevice { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }

		private string SerialNumberAsciiValue { get; set; }
		/// <summary>
		/// Falls back to the numeric SerialNumber when no ASCII serial was set; files with Version
		/// below 2 do not store it.
		/// </summary>
		public string SerialNumberAscii
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.SerialNumberAsciiValue))
				{
					return this.SerialNumberAsciiValue;
				}
				return this.SerialNumber.ToString();
			}
			set { this.SerialNumberAsciiValue = value; }
		}

		public static ImpedanceHeader DeSerialize(Stream ImpedanceContent)
		{
			// Skips the two one-byte marker characters 'i' and 'c' that Serialize writes first.
			ImpedanceContent.Position = 2;
			ImpedanceHeader header = new ImpedanceHeader();
			BinaryReader HeaderReader = new BinaryReader(ImpedanceContent);
			try
			{

				header.Version = DtmMethodsBase.IntParse(HeaderReader.ReadString());
				// The header length is counted from here, the start of the length field, to match
				// Serialize.
				long posHeaderStart = ImpedanceContent.Position;

				header.Length = DtmMethodsBase.IntParse(HeaderReader.ReadString());
				header.Tag = HeaderReader.ReadString();
				header.SerialNumber = DtmMethodsBase.LongParse(HeaderReader.ReadString());
				if (header.Version >= 2)
				{
					header.SerialNumberAscii = HeaderReader.ReadString();
				}
				header.DeviceName = HeaderReader.ReadString();
				header.DeviceTypeNo = HeaderReader.ReadString();
				header.VersionDtm = HeaderReader.ReadString();
				header.VersionDevice = HeaderReader.ReadString();
				header.Shots = 0;

				long posShotStart = posHeaderStart + header.Length;

				// Jumps from shot to shot by each stored length and reads only the timestamps. The
				// first timestamp becomes StartDate and the last becomes EndDate.
				while (posShotStart < HeaderReader.BaseStream.Length)
				{
					HeaderReader.BaseStream.Position = posShotStart;
					int intShotLength = DtmMethodsBase.IntParse(HeaderReader.ReadString());
					if (intShotLength == 0)
					{
						// A zero length would loop forever, so only the length string itself is
						// skipped.
						posShotStart = HeaderReader.BaseStream.Position;
						continue;
					}
					header.EndDate = DateTime.FromOADate(DtmMethodsBase.DoubleParse(HeaderReader.ReadString()));
					if (header.Shots == 0)
					{
						header.StartDate = header.EndDate;
					}
					posShotStart += intShotLength;
					header.Shots++;
				}
				// Leaves the stream at the first shot, ready for ImpedanceShot.DeSerialize.
				HeaderReader.BaseStream.Position = posHeaderStart + header.Length;
			}
			catch (Exception)
			{
			}
			return header;
		}

		public bool Serialize(Stream stm)
		{
			bool bOk = false;
			try
			{
				using (MemoryStream memHeader = new MemoryStream())
				{
					BinaryWriter writer = new BinaryWriter(memHeader);
					writer.Write('i');
					writer.Write('c');
					writer.Write(this.Version.ToString(System.Globalization.CultureInfo.InvariantCulture));

					long posStart = memHeader.Position;
					// A five-digit placeholder is later overwritten with a string of the same
					// size, so no later byte moves. Example: 87 header bytes gives "00087".
					writer.Write(0.ToString("00000", System.Globalization.CultureInfo.InvariantCulture));
					// A null string field throws here, and Serialize then returns false.
					writer.Write(this.Tag.ToString(System.Globalization.CultureInfo.InvariantCulture));
					writer.Write(this.SerialNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
					if (Version >= 2)
					{
						writer.Write(this.SerialNumberAscii.ToString(System.Globalization.CultureInfo.InvariantCulture));
					}

					writer.Write(this.DeviceName.ToString(System.Globalization.CultureInfo.InvariantCulture));
					writer.Write(this.DeviceTypeNo.ToString(System.Globalization.CultureInfo.InvariantCulture));
					writer.Write(this.VersionDtm);
					writer.Write(this.VersionDevice);
					writer.Write("\r\n");
					int intLength = (int)(memHeader.Position - posStart);
					memHeader.Position = posStart;
					writer.Write(intLength.ToString("00000", System.Globalization.CultureInfo.InvariantCulture));
					memHeader.Position = 0;
					memHeader.CopyTo(stm);
				}
				bOk = true;
			}
			catch (Exception)
			{
			}
			return bOk;
		}
	}


	public class ImpedanceShot
	{
		public DateTime TimeStamp { get; set; }
		public string ImpedanceShotData { get; set; }
		public int CurveNo { get; set; }

		public static ImpedanceShot DeSerialize(Stream ImpedanceContent, int fileVersion)
		{
			try
			{
				BinaryReader reader = new BinaryReader(ImpedanceContent);
				ImpedanceShot AppendItem = new ImpedanceShot();
				long posShotStart = reader.BaseStream.Position;
				int intShotLength = DtmMethodsBase.IntParse(reader.ReadString());
				AppendItem.TimeStamp = DateTime.FromOADate(DtmMethodsBase.DoubleParse(reader.ReadString()));
				StringBuilder shot = new StringBuilder();
				int i = 0;
				int startReduce = 20;
				while (reader.BaseStream.Position < posShotStart + intShotLength)
				{
					string s = reader.ReadString();
					// The final string, the "\r\n" terminator, is whitespace and ends exactly at
					// the shot end, so it is not kept.
					if (reader.BaseStream.Position != posShotStart + intShotLength || !string.IsNullOrWhiteSpace(s))
					{
						// For file version 1, items 0–19 are always kept; from index 20 on, only
						// even indices are kept. Within the distance block this drops the values
						// that Serialize interleaves.
						if (fileVersion != 1 || i < startReduce || (i % 2) == (startReduce % 2))
						{
							// Reduce file size
							shot.Append(s);
							shot.Append(";");
						}
					}
					i++;
				}
				AppendItem.ImpedanceShotData = shot.ToString();
				return AppendItem;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public bool Serialize(Stream stm, int fileVersion)
		{
			try
			{
				BinaryWriter writer = new BinaryWriter(stm);
				long posStart = stm.Position;
				writer.Write(0.ToString("00000", System.Globalization.CultureInfo.InvariantCulture));
				writer.Write(this.TimeStamp.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture));

				// Reduce data
				int startReduce = 20;
				float increment = 0;
				float actVal = 0;
				int distCount = 0;
				// A trailing ';' yields an empty last entry, which the check below skips.
				string[] lines = this.ImpedanceShotData.Split(';');
				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i];
					if (i < lines.Length - 1 || !string.IsNullOrWhiteSpace(line))
					{
						if (fileVersion == 1)
						{
							if (i == startReduce)
							{
								distCount = DtmMethodsBase.IntParse(line);
								// Item 20 holds the distance count. Example: distCount 5 gives
								// increment 25, so the written values are 0, 2500, 5000, 7500 and
								// 10000.
								increment = 100f / (distCount - 1);
							}
							else if (i > startReduce && i <= startReduce + distCount)
							{
								// The generated value is written before each of the next distCount
								// items, so generated and stored values alternate.
								writer.Write(((ushort)((actVal * 100f) + 0.5f)).ToString(System.Globalization.CultureInfo.InvariantCulture));
								actVal += increment;
							}
						}
						writer.Write(line);
					}
				}
				writer.Write("\r\n");
				long posEnd = stm.Position;
				int intLength = (int)(posEnd - posStart);
				stm.Position = posStart;
				writer.Write(intLength.ToString("00000", System.Globalization.CultureInfo.InvariantCulture));
				// Returns to the end so that the next shot is appended after this one; the writer
				// is not disposed, so stm stays open.
				stm.Position = posEnd;
				writer.Flush();
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
