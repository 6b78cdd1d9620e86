/*
 * Reads item property and item revision data, technology header data and child-order links from
 * user-defined tables, mostly through the same QueryManager pattern: set a table name, the result
 * fields and the filter fields, then pass the token and filter values to ExecuteSimpleParameters.
 * Lookup methods return an empty string, empty collection or false when no row matches. Some wrap
 * the recordset in using, while others call CleanMemory on every exit path. GetSubChildQty splits
 * or rounds a quantity using min, max and multiple values from GetMinMaxQty. GetChildMors walks
 * parent links recursively.
 */
using System;
using System.Collections.Generic;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core;
namespace CylaLia.ProcessForce.API.Tools
{
	public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
	{
		public partial class ItemDetails
		{
            /// <summary>
            /// Zwraca wartość dla pola typu Item Property
            /// </summary>
            public static string GetItemDetailPropertyCode(string Token, string PropertyCode)
            {
                // Selects Code from the property table where the property code field equals
                // PropertyCode, and returns the first column of the first row.
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemDetailsPropertyMD.MDName; //"CT_PF_OIPR"

                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(ItemDetailsPropertyMD.PropertyCodeFN); //U_PrpCode

                // The using block disposes the recordset once the single value has been read.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode))
                {
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Zwraca datę utworzenia konkretnego wpisu z Code. Zwraca pusty napis jeśli Code nie zostało znalezione
            /// </summary>
            public static string GetItemDetailPropertyCreateDate(string Token, string PropertyCode)
            {
                // Same query shape as GetItemDetailPropertyCode, but returns the CreateDate column
                // in trimmed form.
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemDetailsPropertyMD.MDName; //"CT_PF_OIPR"

                qm.SetSimpleResultFields("CreateDate"); 
                qm.SetSimpleWhereFields(ItemDetailsPropertyMD.PropertyCodeFN); //U_PrpCode

               CTRecordset rs= qm.ExecuteSimpleParameters(Token, PropertyCode);

                // There is no using here, so CleanMemory is called on each return path after the
                // recordset is no longer needed.
                if(rs.RecordCount==0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }

                string RetVal = rs.Fields.Item(0).Value.ToString();
                rs.CleanMemory();
                // Only the first ten characters of the value's text are kept, which drops anything
                // after the date part; shorter or empty text yields an empty string.
                if (string.IsNullOrEmpty(RetVal) || RetVal.Length < 10)
                {
                    return string.Empty;
                }
                // This exact value is treated the same as a missing date and returns empty.
                if(RetVal.Substring(0,10)=="1899-12-30")
                {
                    return string.Empty;
                }
                return RetVal.Substring(0, 10);    
              
            }

            /// <summary>
            /// Zwraca datę aktualizacji na podstawie Code. Zwraca pusty napis jeśli Code nie zostało znalezione
            /// </summary>
            public static string GetItemDetailPropertyUpdateDate(string Token, string PropertyCode)
            {
                // Mirrors GetItemDetailPropertyCreateDate, including the ten-character trim and
                // the empty result for "1899-12-30", but reads UpdateDate.
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemDetailsPropertyMD.MDName; //"CT_PF_OIPR"

                qm.SetSimpleResultFields("UpdateDate");
                qm.SetSimpleWhereFields(ItemDetailsPropertyMD.PropertyCodeFN); //U_PrpCode

                CTRecordset rs = qm.ExecuteSimpleParameters(Token, PropertyCode);

                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }

                string RetVal = rs.Fields.Item(0).Value.ToString();
                rs.CleanMemory();
                if (string.IsNullOrEmpty(RetVal) || RetVal.Length < 10)
                {
                    return string.Empty;
                }
                if (RetVal.Substring(0, 10) == "1899-12-30")
                {
                    return string.Empty;
                }
                return RetVal.Substring(0, 10);

            }

            /// <summary>
            /// Zwraca nazwę rewizji dla kodu itemcode i kodu rewizji
            /// </summary>
            public static string GetRevisionName(string Token, string itemCode, string RevisionCode)
            {
                // Returns early without querying when either key is missing.
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(RevisionCode))
                    return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemRevisionsMD.MDName; //"CT_PF_IDT1"
                qm.SetSimpleResultFields(ItemRevisionsMD.RevisionDescriptionFN);  //"U_Description"
                // Both filter fields must match, and the parameters in the call below follow the
                // same order: item code, then revision code.
                qm.SetSimpleWhereFields(ItemRevisionsMD.ParentItemCodeFN, ItemRevisionsMD.RevisionCodeFN); //U_ParentItemCode

                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, itemCode, RevisionCode))
                {
                    if (rs.RecordCount == 0)
                        return string.Empty;
                    // The value is read by field name rather than by column index.
                    return rs.Fields.Item(ItemRevisionsMD.RevisionDescriptionFN).Value;
                }
            }
            /// <summary>
            /// Pobiera wszystkie listy słów które są ustawione dla danej właściowości
            /// </summary>
            public static List<string> GetListOfWordCodesForProperty(string Token, string PropertyCode)
            {
                // The query is built in ItemDetailsQueries; the loop below collects the first
                // column of every row until EoF.
                CTRecordset rs = ItemDetailsQueries.GetListOfWordCodesForProperty(Token, PropertyCode);
                List<string> Lista = new List<string>();
                try
                {
                    while (!rs.EoF)
                    {
                        Lista.Add(rs.Fields.Item(0).Value);
                        rs.MoveNext();
                    }
                       
                    return Lista;
                }
                finally
                {
                    // Runs after the return value is computed and also if reading a row throws, so
                    // the recordset is always released.
                    rs.CleanMemory();
                }
           
            }
            /// <summary>
            /// Zwraca wigomyślny default wersję dla podanego itemcode
            /// </summary>
            public static string GetDefaultRevisionForItem(string Token, string itemcode, out string RevisionName)
            {
                // Set before the query so callers get an empty name when no default revision
                // exists.
                RevisionName = string.Empty;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemRevisionsMD.MDName; //"CT_PF_IDT1"
                qm.SetSimpleResultFields(ItemRevisionsMD.RevisionCodeFN, ItemRevisionsMD.RevisionDescriptionFN);
                qm.SetSimpleWhereFields(ItemRevisionsMD.ParentItemCodeFN, ItemRevisionsMD.DefaultRevisionFN);

                // Filters on the default flag equal to "Y"; if several rows match, only the first
                // row's code and name are returned.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, itemcode, "Y"))
                {
                    if (rs.RecordCount == 0)
                        return string.Empty;
                    RevisionName = rs.Fields.Item(ItemRevisionsMD.RevisionDescriptionFN).Value;
                    return rs.Fields.Item(ItemRevisionsMD.RevisionCodeFN).Value;
                }
            }

            /// <summary>
            /// Zwraca słownik z listą rewizji dla danego kodu
            /// K - Kod, V - Nazwa
            /// </summary>
            public static Dictionary<string, string> GetListOfRevisonsForItem(string Token, string ItemCode)
            {
                // An empty item code gives an empty dictionary rather than null.
                Dictionary<string, string> ReturnList = new Dictionary<string, string>();
                if (string.IsNullOrEmpty(ItemCode))
                    return ReturnList;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@" + ItemRevisionsMD.MDName; //"CT_PF_IDT1"
                qm.SetSimpleResultFields(ItemRevisionsMD.RevisionCodeFN, ItemRevisionsMD.RevisionDescriptionFN);  //"U_Description"
                qm.SetSimpleWhereFields(ItemRevisionsMD.ParentItemCodeFN); //U_ParentItemCode

                using(CTRecordset rs=qm.ExecuteSimpleParameters(Token,ItemCode))
                {
                    while(!rs.EoF )
                    {
                        string Code=rs.Fields.Item(ItemRevisionsMD.RevisionCodeFN).Value;
                        string Name=rs.Fields.Item(ItemRevisionsMD.RevisionDescriptionFN).Value;
                        rs.MoveNext();  
                        // Keys are revision codes, so a repeated code in the result would make
                        // Dictionary.Add throw ArgumentException.
                        ReturnList.Add(Code,Name);
                    }
                  

                }

                return ReturnList;
            }
			
		}
		public partial class Technology
		{
			public static List<double> GetSubChildQty(string token, string itemcode, double quantity)
			{
				// Both flags are read from the config table, and the comparison ignores case, so
				// "y" also enables them.
				bool includeMRPsetting = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiCr").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
				bool includeMaxQty = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_MrpInSemiMx").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
				return GetSubChildQty(token, itemcode, quantity, includeMRPsetting, includeMaxQty);
			}
			/// <summary>
			/// Zwraca listę wyliczonych ilości dla danego itemcode
			/// </summary>
			public static List<double> GetSubChildQty(string token, string itemcode, double quantity, bool includeMRPsetting, bool includeMaxQty)
			{
				List<double> returnList = new List<double>();

				// With the MRP setting off, the quantity is returned unchanged as the only entry.
				if (!includeMRPsetting)
				{
					returnList.Add(quantity);
					return returnList;
				}

				double MinQty = 0;
				double MaxQty = 0;
				double Multiplayer = 0;
				// Zero in any of these values means that limit is not applied by the checks below.
				GetMinMaxQty(token, itemcode, ref MinQty, ref MaxQty, ref Multiplayer);

				// A quantity below the minimum becomes a single lot of MinQty, and the max and
				// multiple checks are skipped; for example, quantity 5 with MinQty 10 gives [10].
				if (MinQty != 0 && quantity < MinQty)
				{
					returnList.Add(MinQty);
					return returnList;
				}

				// Splits the quantity into full MaxQty lots, then adjusts the remainder; for
				// example, MinQty 10, MaxQty 100, multiple 25 and quantity 230 gives 100 and 100,
				// then a remainder of 30 that is rounded up to 50, for a result of [100, 100, 50].
				if (MaxQty > 0 && includeMaxQty)
				{
					double doLeft = quantity;
					while (doLeft > 0)
					{
						if (MaxQty <= doLeft)
						{
							doLeft -= MaxQty;
							returnList.Add(MaxQty);
						}
						else
						{
							// A remainder smaller than the minimum is raised to a full MinQty lot.
							if (MinQty > doLeft)
							{
								returnList.Add(MinQty);
								doLeft = 0;
							}
							else
							{
								// Rounds the remainder up to the next multiple; 30 with a multiple
								// of 25 becomes 30 + (25 - 5) = 50.
								if (Multiplayer != 0 && !(doLeft % Multiplayer == 0))
								{
									returnList.Add(doLeft + (Multiplayer - doLeft % Multiplayer));
									doLeft = 0;
								}
								else
								{
									returnList.Add(doLeft);
									doLeft = 0;
								}
							}
						}
					}
					return returnList;
				}

				// Without max splitting, the whole quantity is rounded up to a multiple in the
				// same way; exact multiples fall through unchanged.
				if (Multiplayer != 0 && !(quantity % Multiplayer == 0))
				{
					returnList.Add(quantity + (Multiplayer - quantity % Multiplayer));
					return returnList;
				}
				returnList.Add(quantity);
				return returnList;
			}

			/// <summary>
			/// Zwraca itemcode i rewizje dla danego numeru kartoteki
			/// </summary>
			public static bool GetBomHeaderItemInfo(string Token, string Code, out string ItemCode, out string Revision)
			{
				ItemCode = string.Empty;
				Revision = string.Empty;

				// Looks up the technology record by Code and returns false, with both outputs left
				// empty, when no row matches.
				QueryManager qm = new QueryManager();
				qm.SimpleTableName = "@" + ItemTechnologyMD.MDName; //  OBOM
				qm.SetSimpleWhereFields(ItemTechnologyMD.ItemTechnologyCodeFN); // Code
				qm.SetSimpleResultFields(ItemTechnologyMD.ItemCodeFN, ItemTechnologyMD.RevisionFN); // ItemCode, Revision

				using (CTRecordset rs = qm.ExecuteSimpleParameters(Token, Code))
				{
					if (rs.RecordCount == 0)
						return false;
					ItemCode = rs.Fields.Item(ItemTechnologyMD.ItemCodeFN).Value;
					Revision = rs.Fields.Item(ItemTechnologyMD.RevisionFN).Value;
					return true;
				}
			}

			/// <summary>
			/// Sprawdza czy dany zlecenie rozpisane ma dzieci
			/// </summary>
			public static bool ContainsChildMors(string token, int DocEntry)
			{
				// True when at least one record has its main parent field equal to DocEntry.
				QueryManager qm = new QueryManager();
				qm.SimpleTableName = "@" + MorsMD.MDName;
				qm.SetSimpleWhereFields(MorsMD.MainParentFN);
				qm.SetSimpleResultFields(UserDefinedMD.DocEntryFN);

				using (CTRecordset rs = qm.ExecuteSimpleParameters(token, DocEntry))
				{
					return rs.RecordCount != 0;
				}
			}

			/// <summary>
			/// Zwraca wszystkie dzieci dla danego zlecenia rozpisanego
			/// </summary>
			public static List<int> GetChildMors(string token, int DocEntry)
			{
				// Dostaje wejście jako zlecenie rodzic
				// Szukam wszystkich podrzędnych zlecen
				// Dodaje do mor
				List<int> returnList = new List<int>();
				// The starting order is always first, so the result holds at least DocEntry even
				// when it has no children.
				returnList.Add(DocEntry);

				QueryManager qm = new QueryManager();
				qm.SimpleTableName = "@" + MorsMD.MDName;
				qm.SetSimpleWhereFields(MorsMD.MainParentFN);
				qm.SetSimpleResultFields(UserDefinedMD.DocEntryFN);

				using (CTRecordset rs = qm.ExecuteSimpleParameters(token, DocEntry))
				{
					for (int i = 0; i < rs.RecordCount; i++)
					{
						int de = rs.Fields.Item(0).Value;
						// Recurses depth-first, so each child is followed by its own descendants;
						// for example, if 1 has children 2 and 3, and 2 has child 4, the result is
						// [1, 2, 4, 3].
						returnList.AddRange(GetChildMors(token, de));
						rs.MoveNext();
					}
				}

				return returnList;
			}
		}
	}
	}
