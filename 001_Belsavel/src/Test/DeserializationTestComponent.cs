/*
 * Times how long it takes to deserialize the same 1000-entry dictionary of AssetMetaInfoMessage
 * values from .NET binary, protobuf and LitJson formats. Start resolves a folder under the
 * persistent data path and initializes protobuf. Update runs RunMasterTest once and reports the
 * integration test as passed or failed, and OnDestroy deletes the three written files. Each
 * Compare method builds a fresh dictionary, writes it to disk in each format, reads the file back
 * and hands the contents to a Deserialize method. Those methods record start and end times in
 * millisecond fields, which the Run methods read after each comparison and average.
 */
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;

using UnityEngine;
using LitJson;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Initialization;
using Belsavel.Core;

namespace Belsavel.Test
{
	public class DeserializationTestComponent : MonoBehaviour
	{
		private const string kBinaryResourceBundle = "Manifest/binaryResourceManifest";
		private const string kProtobufResourceBundle = "Manifest/protobufResourceManifest";
		private const string kJsonResourceBundle = "Manifest/jsonResourceManifest";
	
		private const string kBinaryResourceManifestFileName = "binaryResourceManifest.bytes";
		private const string kProtobufResourceManifestFileName = "protobufResourceManifest.bytes";
		private const string kJsonResourceManifestFileName = "jsonResourceManifest.bytes";
		
		/// <summary>
		/// This subfolder is joined onto the persistent data path in Start, and Manifest is joined
		/// beneath it, so all three files land in &lt;persistent&gt;/Resources/Manifest.
		/// </summary>
		private const string kResouceFolder = "Resources";
		private const string kManifestResourcePath = "Manifest";
		
		/// <summary>
		/// These are millisecond timestamps (DateTime ticks divided by 10000) taken around each
		/// deserialize call. Every Compare method zeroes the pairs it uses before measuring, and
		/// the Run methods subtract them right after it returns.
		/// </summary>
		private long _binaryStart, _binaryEnd;
		private long _protobufStart, _protobufEnd;
		private long _jsonStart, _jsonEnd;
		
		private string _mainResourceFolder = string.Empty;
		/// <summary>
		/// Gates Update so the benchmark runs on the first frame only.
		/// </summary>
		private bool _runTestsFlag = true;

		void Start()
		{
			_binaryStart = _binaryEnd = _protobufStart = _protobufEnd = _jsonStart = _jsonEnd = 0;
			_runTestsFlag = true;
			
			string platformPath = string.Empty;
			
			platformPath = DeviceUtils.Instance.PersistentDataPath;

			_mainResourceFolder = Path.Combine( platformPath, kResouceFolder );
			
			// This must run before any protobuf serialize or deserialize call. Unity calls Start
			// before the first Update, so it precedes RunMasterTest.
			ProtobufInit.Initialize();
		}
		
		void Update()
		{
			if ( _runTestsFlag )
			{
				// Only RunMasterTest runs here, and it returns true whenever it completes. If it
				// throws, _runTestsFlag stays true and the next frame tries again.
				if ( RunMasterTest() )
				{
					IntegrationTest.Pass();
				}
				else
				{
					IntegrationTest.Fail();
				}
				
				_runTestsFlag = false;
			}
		}

		/// <summary>
		/// Removes the three files the comparisons wrote. File.Delete raises no error for an absent
		/// file, but it does raise one if the Manifest folder itself was never created.
		/// </summary>
		void OnDestroy()
		{
			string packageManifestPath = Path.Combine(_mainResourceFolder, kManifestResourcePath);
			
			string binaryResourceManifestPath = Path.Combine( packageManifestPath, kBinaryResourceManifestFileName );
			string protobufResourceManifestPath = Path.Combine( packageManifestPath, kProtobufResourceManifestFileName );
			string jsonResourceManifestPath = Path.Combine( packageManifestPath, kJsonResourceManifestFileName );

			File.Delete( binaryResourceManifestPath );
			File.Delete( protobufResourceManifestPath );
			File.Delete( jsonResourceManifestPath );
		}

		/// <summary>
		/// Builds 1000 entries keyed "0" to "999". Each gets name, path, bundle name and bundle
		/// location strings ending in its index, null as the fifth argument, and the same 28-byte
		/// array instance. For example, key "7" gets "name7", "path7", "bundleName7" and
		/// "bundleLocation7".
		/// </summary>
		Dictionary<string, AssetMetaInfoMessage> SetupStringAssetMetaInfoDictionary()
		{
			Dictionary<string, AssetMetaInfoMessage> d = new Dictionary<string, AssetMetaInfoMessage>();
			
			int numOfEntries = 1000;
			byte[] blocks = new byte[28] { 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32 };
			
			for ( int i = 0; i < numOfEntries; ++i )
			{
				d[i.ToString()] = new AssetMetaInfoMessage
				(
					"name" + i.ToString(),
					"path" + i.ToString(),
					"bundleName" + i.ToString(),
					"bundleLocation" + i.ToString(),
					null,
					blocks
				);
			}
			
			return d;
		}
		
		/// <summary>
		/// Runs all three formats 20 times and logs the mean time per format in milliseconds. It
		/// returns true whatever the timings are, unlike the pairwise Run methods.
		/// </summary>
		public bool RunMasterTest()
		{
			int numOfTests = 20;
			
			float totalBinaryTicks = 0;
			float totalProtobufTicks = 0;
			float totalJsonTicks = 0;
			
			long binaryTicks = 0;
			long protobufTicks = 0;
			long jsonTicks = 0;
			
			for ( int i = 0; i < numOfTests; ++i )
			{
				CompareDeserializationTimesAll();
				
				// Only the latest comparison's timestamps are meaningful here, because each
				// Compare call resets and overwrites them.
				binaryTicks = _binaryEnd - _binaryStart;
				protobufTicks = _protobufEnd - _protobufStart;
				jsonTicks = _jsonEnd - _jsonStart;
				
				totalBinaryTicks += binaryTicks;
				totalProtobufTicks += protobufTicks;
				totalJsonTicks += jsonTicks;
			}
			
			// Float division keeps fractional averages: a total of 31 ms over 20 runs logs 1.55
			// rather than 1.
			totalBinaryTicks /= numOfTests;
			totalProtobufTicks /= numOfTests;
			totalJsonTicks /= numOfTests;
			
			Debug.Log( "Avg binary: " + totalBinaryTicks + " Avg proto: " + totalProtobufTicks + " Avg json: " + totalJsonTicks );
			
			return true;
		}
		
		/// <summary>
		/// Same loop as RunMasterTest, but with 50 runs over binary and protobuf only. Returns true
		/// only when protobuf's mean is strictly lower than binary's, so equal averages return
		/// false.
		/// </summary>
		public bool RunBinaryVsProtobufTest()
		{
			int numOfTests = 50;
			
			float totalBinaryTicks = 0;
			float totalProtobufTicks = 0;
			
			long binaryTicks = 0;
			long protobufTicks = 0;
			
			for ( int i = 0; i < numOfTests; ++i )
			{
				CompareDeserializationTimesBinaryProtobuf();
				
				binaryTicks = _binaryEnd - _binaryStart;
				protobufTicks = _protobufEnd - _protobufStart;
				
				totalBinaryTicks += binaryTicks;
				totalProtobufTicks += protobufTicks;
			}
			
			totalBinaryTicks /= numOfTests;
			totalProtobufTicks /= numOfTests;
			
			Debug.Log( "Avg binary: " + totalBinaryTicks + " Avg proto: " + totalProtobufTicks);
			
			return totalProtobufTicks < totalBinaryTicks;
		}

		/// <summary>
		/// Returns true only when the JSON mean over 50 runs is strictly below the binary mean.
		/// </summary>
		public bool RunBinaryVsJsonTest()
		{
			int numOfTests = 50;
			
			float totalBinaryTicks = 0;
			float totalJsonTicks = 0;
			
			long binaryTicks = 0;
			long jsonTicks = 0;
			
			for ( int i = 0; i < numOfTests; ++i )
			{
				CompareDeserializationTimesBinaryJson();
				
				binaryTicks = _binaryEnd - _binaryStart;
				jsonTicks = _jsonEnd - _jsonStart;
				
				totalBinaryTicks += binaryTicks;
				totalJsonTicks += jsonTicks;
			}
			
			totalBinaryTicks /= numOfTests;
			totalJsonTicks /= numOfTests;
			
			Debug.Log( "Avg binary: " + totalBinaryTicks + " Avg Json: " + totalJsonTicks );
			
			return totalJsonTicks < totalBinaryTicks;
		}

		/// <summary>
		/// Returns true only when the JSON mean over 50 runs is strictly below the protobuf mean.
		/// </summary>
		public bool RunProtoVsJsonTest()
		{
			int numOfTests = 50;
			
			float totalProtobufTicks = 0;
			float totalJsonTicks = 0;
			
			long protobufTicks = 0;
			long jsonTicks = 0;
			
			for ( int i = 0; i < numOfTests; ++i )
			{
				CompareDeserializationTimesProtobufJson();
				
				protobufTicks = _protobufEnd - _protobufStart;
				jsonTicks = _jsonEnd - _jsonStart;
				
				totalProtobufTicks += protobufTicks;
				totalJsonTicks += jsonTicks;
			}

			totalProtobufTicks /= numOfTests;
			totalJsonTicks /= numOfTests;
			
			Debug.Log( "Avg protobuf: " + totalProtobufTicks + " Avg Json: " + totalJsonTicks );
			
			return totalJsonTicks < totalProtobufTicks;
		}
		
		/// <summary>
		/// Resets all six timestamps and makes sure the Manifest folder exists; CreateDirectory
		/// does nothing if it is already there. Then, for each format, it serializes a freshly
		/// built dictionary, reads the whole file back and deserializes it. Serialization and file
		/// reads sit outside the timed windows, so only the deserialize calls are measured.
		/// </summary>
		void CompareDeserializationTimesAll()
		{
			_binaryStart = _binaryEnd = _protobufStart = _protobufEnd = _jsonStart = _jsonEnd = 0;
			
			string packageManifestPath = Path.Combine( _mainResourceFolder, kManifestResourcePath );
			Directory.CreateDirectory(packageManifestPath);
			
			string binaryResourceManifestPath = Path.Combine( packageManifestPath, kBinaryResourceManifestFileName );
			string protobufResourceManifestPath = Path.Combine( packageManifestPath, kProtobufResourceManifestFileName );
			string jsonResourceManifestPath = Path.Combine( packageManifestPath, kJsonResourceManifestFileName );
			
			Dictionary<string, AssetMetaInfoMessage> d = SetupStringAssetMetaInfoDictionary();
			
			SerializeAsBinary( binaryResourceManifestPath, d );
			byte[] resourceManifestBytesForBinary = File.ReadAllBytes( binaryResourceManifestPath );
			DeserializeAsBinary( resourceManifestBytesForBinary );
			
			SerializeAsProtobuf( protobufResourceManifestPath, d );
			byte[] resourceManifestBytesForProtobuf = File.ReadAllBytes( protobufResourceManifestPath );
			DeserializeAsProtobuf( resourceManifestBytesForProtobuf );
			
			SerializeAsJson( jsonResourceManifestPath, d );
			string resourceManifestTextForJson = File.ReadAllText( jsonResourceManifestPath );
			DeserializeAsJson( resourceManifestTextForJson );
		}
		
		/// <summary>
		/// Same sequence as CompareDeserializationTimesAll, limited to binary then protobuf; the
		/// JSON timestamps are left untouched.
		/// </summary>
		void CompareDeserializationTimesBinaryProtobuf()
		{
			_binaryStart = _binaryEnd = _protobufStart = _protobufEnd = 0;
			
			string packageManifestPath = Path.Combine( _mainResourceFolder, kManifestResourcePath );
			Directory.CreateDirectory(packageManifestPath);
			
			string binaryResourceManifestPath = Path.Combine( packageManifestPath, kBinaryResourceManifestFileName );
			string protobufResourceManifestPath = Path.Combine( packageManifestPath, kProtobufResourceManifestFileName );
			
			Dictionary<string, AssetMetaInfoMessage> d = SetupStringAssetMetaInfoDictionary();
			
			SerializeAsBinary( binaryResourceManifestPath, d );
			byte[] resourceManifestBytesForBinary = File.ReadAllBytes( binaryResourceManifestPath );
			DeserializeAsBinary( resourceManifestBytesForBinary );
			
			SerializeAsProtobuf( protobufResourceManifestPath, d );
			byte[] resourceManifestBytesForProtobuf = File.ReadAllBytes( protobufResourceManifestPath );
			DeserializeAsProtobuf( resourceManifestBytesForProtobuf );
		}

		/// <summary>
		/// Same sequence limited to binary then JSON; the protobuf timestamps are left untouched.
		/// </summary>
		void CompareDeserializationTimesBinaryJson()
		{
			_binaryStart = _binaryEnd = _jsonStart = _jsonEnd = 0;
			
			string packageManifestPath = Path.Combine( _mainResourceFolder, kManifestResourcePath );
			Directory.CreateDirectory( packageManifestPath );
			
			string binaryResourceManifestPath = Path.Combine(packageManifestPath, kBinaryResourceManifestFileName);
			string jsonResourceManifestPath = Path.Combine(packageManifestPath, kJsonResourceManifestFileName);
			
			Dictionary<string, AssetMetaInfoMessage> d = SetupStringAssetMetaInfoDictionary();
			
			SerializeAsBinary( binaryResourceManifestPath, d );
			byte[] resourceManifestBytesForBinary = File.ReadAllBytes( binaryResourceManifestPath );
			DeserializeAsBinary( resourceManifestBytesForBinary );
			
			SerializeAsJson( jsonResourceManifestPath, d );
			string resourceManifestTextForJson = File.ReadAllText( jsonResourceManifestPath );
			DeserializeAsJson( resourceManifestTextForJson );
		}

		/// <summary>
		/// Same sequence limited to protobuf then JSON; the binary timestamps are left untouched.
		/// </summary>
		void CompareDeserializationTimesProtobufJson()
		{
			_protobufStart = _protobufEnd = _jsonStart = _jsonEnd = 0;
			
			string packageManifestPath = Path.Combine( _mainResourceFolder, kManifestResourcePath );
			Directory.CreateDirectory(packageManifestPath);
			
			string protobufResourceManifestPath = Path.Combine(packageManifestPath, kProtobufResourceManifestFileName);
			string jsonResourceManifestPath = Path.Combine(packageManifestPath, kJsonResourceManifestFileName);
			Dictionary<string, AssetMetaInfoMessage> d = SetupStringAssetMetaInfoDictionary();
			
			SerializeAsProtobuf( protobufResourceManifestPath, d );
			byte[] resourceManifestBytesForProtobuf = File.ReadAllBytes( protobufResourceManifestPath );
			DeserializeAsProtobuf( resourceManifestBytesForProtobuf );
			
			SerializeAsJson( jsonResourceManifestPath, d );
			string resourceManifestTextForJson = File.ReadAllText( jsonResourceManifestPath );
			DeserializeAsJson( resourceManifestTextForJson );
		}
		
		//// Binary
		void SerializeAsBinary(string path, object obj)
		{
			// BinaryFormatter writes the whole object graph, so the dictionary and its
			// AssetMetaInfoMessage values must be serializable types. FileMode.Create truncates
			// any file left by the previous run.
			IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
			{
				formatter.Serialize(stream, obj);
			}
		}
		
		void DeserializeAsBinary(byte[] bytes)
		{
			IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			
			using (Stream stream = new MemoryStream(bytes))
			{
				// The clock starts after the MemoryStream is built, so only Deserialize itself is
				// timed. Dividing ticks (100 ns each) by 10000 gives whole milliseconds, so a call
				// under 1 ms can read as 0.
				_binaryStart = System.DateTime.Now.Ticks / 10000;
				
				Dictionary<string, AssetMetaInfoMessage> d = formatter.Deserialize(stream) as Dictionary<string, AssetMetaInfoMessage>;
				
				_binaryEnd = System.DateTime.Now.Ticks / 10000;
				
				// Clear runs after the end timestamp, so it is not counted in the measurement.
				d.Clear();
			}
		}
		
		//// Protobuf
		void SerializeAsProtobuf(string path, object obj)
		{
			// The dictionary is wrapped in AssetMetaInfoDictionaryMessage through its data field.
			// If obj is not that dictionary type, as leaves data null.
			AssetMetaInfoDictionaryMessage message = new AssetMetaInfoDictionaryMessage();
			message.data = obj as Dictionary<string, AssetMetaInfoMessage>;
			
			byte[] messageBytes = message.Serialize();
			
			File.WriteAllBytes(path, messageBytes);
		}
		
		void DeserializeAsProtobuf(byte[] bytes)
		{
			// Timing covers only the ProtobufMessage.Deserialize call on bytes already in memory,
			// matching the binary and JSON windows.
			_protobufStart = System.DateTime.Now.Ticks / 10000;
			
			AssetMetaInfoDictionaryMessage d = ProtobufMessage.Deserialize<AssetMetaInfoDictionaryMessage>(bytes);
			
			_protobufEnd = System.DateTime.Now.Ticks / 10000;
			
			// Cleared after the end timestamp, outside the measured window.
			d.data.Clear();
		}
		
		//// Json
		void SerializeAsJson(string path, object obj)
		{
			// LitJson turns the dictionary's string keys into JSON property names.
			// File.WriteAllText writes the text as UTF-8, and the caller reads it back with
			// File.ReadAllText.
			string jsonData = JsonMapper.ToJson(obj);
			
			File.WriteAllText(path, jsonData);
		}
		
		void DeserializeAsJson(string rawJson)
		{
			// Timing covers only JsonMapper.ToObject parsing the text into the typed dictionary;
			// the file was read in the caller.
			_jsonStart = System.DateTime.Now.Ticks / 10000;
			
			Dictionary<string, AssetMetaInfoMessage> d = JsonMapper.ToObject<Dictionary<string, AssetMetaInfoMessage>>(rawJson);
			
			_jsonEnd = System.DateTime.Now.Ticks / 10000;
			
			// Cleared after the end timestamp, so dropping the parsed entries is not timed.
			d.Clear();
		}
	}
}
