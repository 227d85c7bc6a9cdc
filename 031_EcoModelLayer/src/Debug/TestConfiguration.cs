/*
 * Keeps a list of numbered test entries, each with a run flag, and stores it as XML. Load reads
 * the named file, or starts empty when the file is absent, and remembers the path for Save.
 * AddTest and RemoveTest mark the list as changed, and Save writes only then. Lookups scan the
 * list for the first entry with a matching number.
 */
namespace Eco.ModelLayer.Debug
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;

	[XmlRoot("Tests")]
	public class TestConfiguration
	{
		private bool	changed = false;
		private string	configFileName = null;

		public TestConfiguration()
		{
		}

		private ArrayList testList = new ArrayList();

		[XmlElement("Test")]
		public Test[] TestList
		{
			get
			{
				// Replacing items in the returned array leaves the internal list unchanged.
				Test[] tests = new Test[this.testList.Count];

				testList.CopyTo(tests);

				return tests;
			}
			set
			{
				// A null array is ignored and the current entries are kept. The serializer fills
				// the list through this setter, which does not mark it as changed.
				if(value == null)
				{
					return;
				}

				Test[] tests = value;

				this.testList.Clear();

				foreach(Test i in tests)
				{
					this.testList.Add(i);
				}
			}
		}

		[XmlIgnore()]
		public Test this[int raidNo]
		{
			get
			{
				// Yields null when no entry has that number.
				int index = IndexOfTest(raidNo);

				if(index == -1)
				{
					return null;
				}

				return (Test)testList[index];
			}
		}


		[XmlIgnore()]
		public int Count
		{
			get
			{
				return testList.Count;
			}
		}

		[XmlIgnore()]
		public string ConfigFileName
		{
			get
			{
				return configFileName;
			}
			set
			{
				configFileName = value;
			}
		}


		private static string GetDefaultConfigFileName()
		{
			return "codedomtests.xml";
		}


		public static TestConfiguration Load(string configFileName)
		{
			TestConfiguration config;

			// Only an empty string selects the default name. Null is passed on to File.Exists,
			// which returns false.
			if(configFileName == string.Empty)
			{
				configFileName = GetDefaultConfigFileName();
			}


			if(System.IO.File.Exists(configFileName))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(TestConfiguration));
				System.IO.TextReader reader = new System.IO.StreamReader(configFileName);

				config = (TestConfiguration)xmlSerializer.Deserialize(reader);

				reader.Close();
			}
			else
			{
				config = new TestConfiguration();
			}

			// Stored even when the file was missing, so Save later creates it at that path.
			config.configFileName = configFileName;

			return config;
		}

		public void Save()
		{
			// Only AddTest and RemoveTest set this flag, so loading and then saving with no edits
			// writes nothing.
			if(changed)
			{
				XmlSerializer	xmlSerializer = new XmlSerializer(typeof(TestConfiguration));
				System.IO.TextWriter	writer = new System.IO.StreamWriter(configFileName);

				xmlSerializer.Serialize(writer, this);

				writer.Close();

				changed = false;
			}
		}


		public void AddTest(int raidNo, bool run)
		{
			// A repeated number is ignored and keeps its old flag. For example, AddTest(5, false)
			// followed by AddTest(5, true) still leaves test 5 not running.
			if(IndexOfTest(raidNo) == -1)
			{
				testList.Add(new Test(raidNo, run));

				changed = true;
			}
		}

		public void RemoveTest(int raidNo)
		{
			int index = IndexOfTest(raidNo);

			if(index != -1)
			{
				testList.RemoveAt(index);

				changed = true;
			}
		}

		protected int IndexOfTest(int raidNo)
		{
			for(int i=0; i<testList.Count; i++)
			{
				if(((Test)testList[i]).RaidNo == raidNo)
				{
					return i;
				}
			}

			return -1;
		}

		public bool ShouldRun(int raidNo)
		{
			Test test = this[raidNo];

			// Numbers with no entry count as not to run.
			return test != null && test.Run;
		}


		public class Test
		{
			[XmlAttribute("RaidNo")] public int RaidNo;
			[XmlAttribute("Run")]    public bool Run;

			public Test()
			{
			}
			public Test(int raidNo, bool run)
			{
				RaidNo = raidNo;
				Run    = run;
			}
		}
	}
}
