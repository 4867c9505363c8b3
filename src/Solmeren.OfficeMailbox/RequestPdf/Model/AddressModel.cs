/*
 * Holds the name, street, zip, city or post box, district and departments of a sender or receiver
 * institution, with helpers that build the city line.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.RequestPdf.Model
{
	public class AddressModel
	{
		public List<DepartmentModel> Departments { get; set; }

		public DistrictType DistrictType { get; set; }

		public string InstitutionName { get; set; }

		public string ZipCode { get; set; }

		public string City { get; set; }

		public string PostBoxAddres { get; set; }

		public string StreetWithBuilding { get; set; }

		public string GetCityOrPostbox
		{
			get
			{
				// A post box replaces an empty or missing city on the city line.
				if (!City.IsNotNullOrEmpty())
				{
					return PostBoxAddres;
				}
				return City;
			}
		}

		/// <summary>
		/// Trim drops the separator space when the zip or the city-or-postbox part is empty.
		/// </summary>
		public string GetSecendLineAddres_ZipCodeAndCity => (ZipCode + " " + GetCityOrPostbox).Trim();

		public AddressModel()
		{
			Departments = new List<DepartmentModel>();
		}
	}
}
