/*
 * Lazily creates one PersonalManager holding the player's PersonalData. At creation it loads
 * save.dat from Application.persistentDataPath, or uses defaults when that file is missing. The
 * data is stored on disk as XML encoded in Base64.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

public sealed class PersonalManager
{
	private static PersonalManager instance;
	
	public PersonalData data;
	
	readonly string fileName = "save.dat";
	readonly string filePath;
	
	private PersonalManager()
	{
		filePath = Path.Combine(Application.persistentDataPath, fileName);
		PersonalData tmpData = LoadData();
		
		if (tmpData == null) {
			tmpData = new PersonalData();
		}
		
		data = tmpData;
	}
	
	public static PersonalManager Instance
	{
		get
		{
			// Nothing is loaded from disk until Instance is read for the first time.
			if (instance == null) {
				instance = new PersonalManager();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Writes the object passed in, not the data field; File.Create replaces any earlier file.
	/// </summary>
	public void SaveData(PersonalData pdata)
	{
		using (MemoryStream stream = new MemoryStream()) {
			
			XmlSerializer serializer = new XmlSerializer(typeof(PersonalData));
			serializer.Serialize(stream, pdata);
			
			string content = Convert.ToBase64String(stream.ToArray());
			
			using (StreamWriter writer = new StreamWriter(File.Create(filePath))) {
				writer.Write(content);
			}
		}
	}
	
	private PersonalData LoadData()
	{
		if (!File.Exists(filePath)) {
			return null;
		}
		
		using (StreamReader reader = new StreamReader(File.OpenRead(filePath))) {
			string content = reader.ReadToEnd();
			
			// Content that is not valid Base64 throws FormatException here, and the exception
			// propagates out of the constructor and Instance.
			byte[] decoded = Convert.FromBase64String(content);
			
			using (MemoryStream stream = new MemoryStream(decoded)) {
				
				XmlSerializer serializer = new XmlSerializer(typeof(PersonalData));
				PersonalData pdata = (PersonalData)serializer.Deserialize(stream);
				
				return pdata;
			}
		}
	}
}
