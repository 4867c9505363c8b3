/*
 * Keeps a per-computer seat list for a license in an XML file, rewritten to a UNC path when it
 * lies on a mapped drive. The root LicenseFile holds one encrypted Maximum, whose plaintext is an
 * id and the seat count joined by '|', and one encrypted User per seat, holding user and computer
 * joined by '|'. Every read reloads the file and every change saves it at once, with retries while
 * the file is briefly unavailable. Adding, checking or removing by name needs a positive Maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Legislator.Security.Network.Utils;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Threading;
using System.Xml;

namespace Legislator.Security.Network.Models
{
public sealed class LicFile
{
	#region Private * Constructor

	private LicFile()
	{
	}

	#endregion

	public LicFile(string fileName) : this()
	{
		FileName = new NetworkShare().PathToUnc(fileName);

		// A file that exists but is empty or not XML is deleted, ignoring failures; a missing file
		// leaves Maximum at 0 until SetMaximum.
		if (File.Exists(FileName))
		{
			if (!isValid())
			{
				try
				{
					File.Delete(FileName);
				}
				catch
				{
				}
			}
			else
			{
				Maximum = getMaximum();
			}
		}
	}

	#region Public * Properties

	public string FileName { get; private set; }

	public int Maximum { get; private set; }

	public int Current => Users == null ? 0 : Users.Count();

	/// <summary>
	/// Each access reloads the file, and the decryption of each User runs only when the sequence is
	/// enumerated.
	/// </summary>
	public IEnumerable<LicUser> Users
	{
		get { return getUsers(); }
	}

	#endregion

	#region Public * SetMaximum * AddComputer * ComputerExists * RemoveComputer

	public bool Check()
	{
		// With 3 registered seats and Maximum 5 this is true; with Maximum 0 it is always false.
		return Current < Maximum;
	}

	public LicFile SetMaximum(int value)
	{
		// Zero, negative or unchanged values are ignored, so nothing is written.
		if (value > 0 && value != Maximum)
		{
			Maximum = value;
			setMaximum();
		}

		return this;
	}

	public LicFile AddComputer(string userName, string computerName)
	{
		if (Maximum == 0)
		{
			throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
		}

		addComputer(userName, computerName);

		return this;
	}

	public LicFile AddComputer()
	{
		if (Maximum == 0)
		{
			throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
		}

		addComputer();

		return this;
	}

	public bool ComputerExists()
	{
		return ComputerExists(Environment.MachineName);
	}

	public bool ComputerExists(string computerName)
	{
		if (Maximum == 0)
		{
			throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
		}

		return computerExists(computerName);
	}

	/// <summary>
	/// Unlike the overload taking a name, this one does not require Maximum to be set.
	/// </summary>
	public void RemoveComputer()
	{
		removeComputer();
	}

	public void RemoveComputer(string computerName)
	{
		if (Maximum == 0)
		{
			throw new Exception("Nie ustawiono maksymalnej ilości licencji.");
		}

		removeComputer(computerName);
	}

	#endregion

	#region Private * SetMaximum * GetMaximum * AddComputer * RemoveComputer * ComputerExists * GetUsers

	private void setMaximum()
	{
		XElement root = null;

		if (!File.Exists(FileName))
		{
			root = new XElement("LicenseFile",
						  new XElement("Maximum", new XText(Solmeren.Common.Cryptography.CryptographyProvider.Encrypt((String.Empty).GenerateId() + "|" + Maximum.ToString())))
				);
		}
		else
		{
			root = XElement.Load(FileName);

			root.Descendants().Where(xe => xe.Name.LocalName == "Maximum").First().Value = Solmeren.Common.Cryptography.CryptographyProvider.Encrypt((String.Empty).GenerateId() + "|" + Maximum.ToString());
		}

		root.Save(FileName);
	}

	private bool isValid()
	{
		// Failures other than malformed XML, such as the file being held by another writer, are
		// retried every 30 ms up to 10000 times, about five minutes; an empty file or running out
		// of tries gives false.
		int tries = 10000;

		while (true)
		{
			if (File.Exists(FileName))
			{
				try
				{
					string text = File.ReadAllText(FileName, Encoding.UTF8);
					if (!string.IsNullOrEmpty(text))
					{
						XElement.Parse(text.Trim());
						return true;
					}
				}
				catch (XmlException)
				{
					return false;
				}
				catch (Exception)
				{
					if (tries > 0)
					{
						Thread.Sleep(30);
						tries--;
						continue;
					}
				}
				break;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

	private int getMaximum()
	{
		try
		{
			// For a plaintext of the form "id|5" the part after the first '|' gives 5; any
			// failure, such as a missing element or a bad number, yields 0.
			return Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(XElement.Load(FileName).Descendants().Where(xe => xe.Name.LocalName == "Maximum").First().Value).Split('|')[1].ToInt();
		}
		catch
		{
			return 0;
		}
	}

	private void addComputer()
	{
		addComputer(Environment.UserName, Environment.MachineName);
	}

	private void addComputer(string userName, string computerName)
	{
		// An IOException is retried up to 10 times, 500 ms apart, so there are at most 11
		// attempts; other exceptions propagate at once.
		int repeat = 10;

		while (true)
		{
			try
			{
				if (!File.Exists(FileName))
				{
					var new_root = new XElement("LicenseFile",
										  new XElement("Maximum", new XText(Solmeren.Common.Cryptography.CryptographyProvider.Encrypt((String.Empty).GenerateId() + "|" + Maximum.ToString())))
						);

					new_root.Save(FileName);
				}

				// Seats are keyed by computer name only, so a second user on the same computer
				// adds nothing.
				if (!computerExists(computerName))
				{
					var root = XElement.Load(FileName);

					root.Add(new XElement("User", new XText(Solmeren.Common.Cryptography.CryptographyProvider.Encrypt(userName + "|" + computerName))));

					root.Save(FileName);
				}
			}
			catch (IOException ex)
			{
				if (repeat > 0)
				{
					repeat--;
					Thread.Sleep(500);
					continue;
				}

				throw ex;
			}

			break;
		}
	}

	private void removeComputer()
	{
		removeComputer(Environment.MachineName);
	}

	private void removeComputer(string computerName)
	{
		if (!File.Exists(FileName))
		{
			return;
		}

		if (!String.IsNullOrEmpty(computerName))
		{
			foreach (var user in getUsers())
			{
				// Each match reloads the file, removes every User whose decrypted computer part
				// equals the name, and saves.
				if (user.ComputerName == computerName)
				{
					var root = XElement.Load(FileName);

					var removing = root.Descendants().Where(xe => xe.Name.LocalName == "User" && Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(xe.Value).Split(new[] { '|' }, StringSplitOptions.None)[1] == computerName).ToArray();

					if (removing.Count() > 0)
					{
						removing.Remove();

						root.Save(FileName);
					}
				}
			}
		}
	}

	private bool computerExists(string computerName)
	{
		if (!String.IsNullOrEmpty(computerName))
		{
			foreach (var user in getUsers())
			{
				// Names are compared case-sensitively, and a null or empty name is never found.
				if (user.ComputerName == computerName)
				{
					return true;
				}
			}
		}

		return false;
	}

	private IEnumerable<LicUser> getUsers()
	{
		try
		{
			if (File.Exists(FileName))
			{
				return XElement.Load(FileName).Descendants().Where(xe => xe.Name.LocalName == "User").Select(
					xe => new LicUser
					{
						UserName = Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(xe.Value).Split(new[] { '|' }, StringSplitOptions.None)[0],
						ComputerName = Solmeren.Common.Cryptography.CryptographyProvider.Decrypt(xe.Value).Split(new[] { '|' }, StringSplitOptions.None)[1]
					}
				);
			}
		}
		catch
		{
		}

		// Null means the file is missing or could not be loaded; Current counts that as 0.
		return null;
	}

	#endregion
}
}
