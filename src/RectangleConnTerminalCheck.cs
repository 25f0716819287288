/*
 * Batch-connects terminals (family instances) to Revit ducts. Selection methods pick elements,
 * split them into ducts and family instances, and return a message string that is empty when the
 * set can be used. GroupDuctsAndTerminals and GroupDuctsAndTerminalsTakeOff first map each
 * terminal to its candidate ducts, using one of three filters built on
 * HYDuctConnect.CheckTerminalBeCovered. They then keep the nearest candidate for each terminal and
 * invert the map to duct → terminals, adding leftover terminals to a list the caller owns.
 * BatchConnCloseTerminal moves and joins the terminals of one duct; BeCorrectOrientation and
 * CheckConnShape test a single duct and its terminals.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Selection;
using WelviVio.Revit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WelviVio.HVAC
{
	/// <summary>
	/// Has no fields, so no state carries over between calls; every method creates the helpers it
	/// needs.
	/// </summary>
	public class RectangleConnTerminalCheck
	{
		/// <summary>
		/// Returns true when every terminal's connector projects onto the duct axis on the side of
		/// the near end that faces the far end, at least 0.6561679790026247 from the near end. The
		/// near end is the connector closer to globalPoint. The method returns false at the first
		/// terminal that fails, and an empty list gives true. Example: near (0,0,0), far (10,0,0),
		/// so ductDirection is (-1,0,0). A projection at (5,0,0) gives (-1,0,0) at distance 5 and
		/// passes; a projection at (-2,0,0) gives (1,0,0) and fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool BeCorrectOrientation(Duct duct, XYZ globalPoint, IList<FamilyInstance> listTerminal)
		{
			bool result = true;
			// Only the first two connectors are read, so the duct must report at least two.
			List<Connector> ductConnectorAll = HYRevitTools.GetConnectorAll(duct);
			Connector nearConnector = ductConnectorAll[0];
			Connector farConnector = ductConnectorAll[1];
			// On equal distances the first connector stays the near end.
			if (ductConnectorAll[0].Origin.DistanceTo(globalPoint) > ductConnectorAll[1].Origin.DistanceTo(globalPoint))
			{
				nearConnector = ductConnectorAll[1];
				farConnector = ductConnectorAll[0];
			}
			XYZ origin = nearConnector.Origin;
			XYZ farOrigin = farConnector.Origin;
			XYZ ductDirection = origin.Subtract(farOrigin).Normalize();
			HYLine hYLine = new HYLine(nearConnector.Origin, farConnector.Origin);
			hYLine.MakeUnBound();
			foreach (FamilyInstance familyInstance in listTerminal)
			{
				XYZ terminalOrigin = new ConnectHelper().GetHYElementConnector(familyInstance).Origin;
				XYZ project = hYLine.GetProject(terminalOrigin);
				XYZ terminalDirection = origin.Subtract(project).Normalize();
				double distance = origin.DistanceTo(project);
				if (!terminalDirection.IsAlmostEqualTo(ductDirection) || distance < 0.6561679790026247)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns how many terminals are still not counted as connected. Terminals whose HVAC
		/// connector is null or already connected count as connected without any work. For the
		/// rest, CheckTerminalBeCovered must return an empty message; then the terminal may be
		/// rotated, is moved, and is joined by DuctConnSideTerminalTakeOff.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int BatchConnCloseTerminal(Duct duct, IList<FamilyInstance> listTerminal)
		{
			string message = "";
			int connectedCount = 0;
			HYDuctConnect hyductConnect = new HYDuctConnect();
			foreach (FamilyInstance familyInstance in listTerminal)
			{
				Connector elementConnector = HYRevitTools.GetElementConnector(Domain.DomainHvac, familyInstance);
				if (elementConnector != null && !elementConnector.IsConnected)
				{
					int connectType = -1;
					// connectType is filled by this check with a connection code. Only an empty
					// message lets the outlet be moved and joined.
					message = hyductConnect.CheckTerminalBeCovered(duct, familyInstance, ref connectType, true);
					if (string.IsNullOrEmpty(message))
					{
						int position = 0;
						// Only the first connector of the terminal and of the duct is compared.
						Connector terminalConnector = familyInstance.GetConnectors().First<Connector>();
						Connector ductConnector = duct.GetConnectors().First<Connector>();
						// A connector whose axis is horizontal is classified by
						// CheckTerminalLocation, and any other by CheckPositionBetweenElement; the
						// two helpers return the position code tested below.
						if (this.IsConnectorHorizontal(terminalConnector))
						{
							position = ConnectHelper.CheckTerminalLocation(terminalConnector, ductConnector);
						}
						else
						{
							position = ConnectHelper.CheckPositionBetweenElement(terminalConnector, ductConnector);
						}
						// Only for connection codes 22 and 33 can position 1 or 2 rotate the
						// terminal, and the rotation happens before the move.
						if (connectType == 22 || connectType == 33)
						{
							if (position == 1 || position == 2)
							{
								ConnectHelper.RotateTerminal(terminalConnector);
							}
						}
						// The location is saved before MoveTerminal so that part of the move can
						// be undone afterwards. For code 22 the old Z is restored, and for code 33
						// the old X and Y. The cast assumes the terminal is placed by a point.
						XYZ point = (familyInstance.Location as LocationPoint).Point;
						hyductConnect.MoveTerminal(duct, familyInstance, connectType);
						bool connected = hyductConnect.DuctConnSideTerminalTakeOff(duct, familyInstance, ref message, connectType, false);
						if (connectType == 22)
						{
							(familyInstance.Location as LocationPoint).Point = new XYZ((familyInstance.Location as LocationPoint).Point.X, (familyInstance.Location as LocationPoint).Point.Y, point.Z);
						}
						else if (connectType == 33)
						{
							(familyInstance.Location as LocationPoint).Point = new XYZ(point.X, point.Y, (familyInstance.Location as LocationPoint).Point.Z);
						}
						// Only a successful join raises the count in this branch; a non-empty
						// cover message or a failed join leaves the terminal uncounted.
						if (connected)
						{
							connectedCount++;
						}
					}
				}
				else
				{
					connectedCount++;
				}
			}
			// Example: 5 terminals with 3 counted returns 2. The guard returns 0 rather than a
			// negative number when the count reaches or passes the list size.
			if (listTerminal.Count <= connectedCount)
			{
				return 0;
			}
			return listTerminal.Count - connectedCount;
		}

		/// <summary>
		/// True when the connector's local Z axis has a world Z component within 0.01 of zero, so
		/// the connector faces sideways. A null connector gives false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsConnectorHorizontal(Connector connector)
		{
			if (connector == null)
			{
				return false;
			}
			if (Math.Abs(connector.CoordinateSystem.BasisZ.Z - 0.0) < 0.01)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True only when every element's connector has the same shape as the duct. The loop stops
		/// at the first mismatch, and an empty list gives true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckConnShape(Duct duct, IList<Element> listTerminal)
		{
			bool result = true;
			HYPiping<Duct> hypiping = new HYPiping<Duct>(duct);
			foreach (Element element in listTerminal)
			{
				Connector hyelementConnector = new ConnectHelper().GetHYElementConnector(element);
				if (hyelementConnector.Shape != hypiping.Shape)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// beOnDuct chooses the cover filter (true) or the side filter (false). notConnTerminals
		/// must already exist and is appended to, never cleared. A terminal ends up in it either
		/// here, when the filter left it out of the map, or in GroupTerminalsByDuct, when its
		/// candidate list gives no nearest duct.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<Duct, List<FamilyInstance>> GroupDuctsAndTerminals(IList<Duct> listDuct, IList<FamilyInstance> terminals, ref List<FamilyInstance> notConnTerminals, bool beOnDuct = true)
		{
			Dictionary<FamilyInstance, List<Duct>> dictionary = new Dictionary<FamilyInstance, List<Duct>>();
			if (beOnDuct)
			{
				dictionary = this.GetCoverDuctsOfTerminals(listDuct, terminals);
			}
			else
			{
				dictionary = this.GetSideDuctsOfTerminals(listDuct, terminals);
			}
			// Unequal counts show that the filter dropped terminals. The lookup uses reference
			// equality because the map keys are the same objects as in terminals.
			bool hasMissingTerminals = terminals.Count != dictionary.Keys.Count;
			if (hasMissingTerminals)
			{
				foreach (FamilyInstance itemTerminal in terminals)
				{
					bool notFound = dictionary.Keys.FirstOrDefault((FamilyInstance o) => Object.ReferenceEquals( o, itemTerminal)) == null;
					if (notFound)
					{
						notConnTerminals.Add(itemTerminal);
					}
				}
			}
			return this.GroupTerminalsByDuct(dictionary, ref notConnTerminals);
		}

		/// <summary>
		/// GetTakeOffDuctsOfTerminals keys every terminal, even one with no candidates, so
		/// terminals without a duct reach notConnTerminals through GroupTerminalsByDuct rather than
		/// through the count check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<Duct, List<FamilyInstance>> GroupDuctsAndTerminalsTakeOff(IList<Duct> listDuct, IList<FamilyInstance> terminals, ref List<FamilyInstance> notConnTerminals)
		{
			Dictionary<FamilyInstance, List<Duct>> dictionary = new Dictionary<FamilyInstance, List<Duct>>();
			dictionary = this.GetTakeOffDuctsOfTerminals(listDuct, terminals);
			bool hasMissingTerminals = terminals.Count != dictionary.Keys.Count;
			if (hasMissingTerminals)
			{
				foreach (FamilyInstance itemTerminal in terminals)
				{
					bool notFound = dictionary.Keys.FirstOrDefault((FamilyInstance o) => Object.ReferenceEquals( o, itemTerminal)) == null;
					if (notFound)
					{
						notConnTerminals.Add(itemTerminal);
					}
				}
			}
			return this.GroupTerminalsByDuct(dictionary, ref notConnTerminals);
		}

		/// <summary>
		/// A duct is a candidate when the check reports code 33 together with a non-empty message,
		/// or code 22 with any message. Each terminal gets an entry, possibly an empty list, so a
		/// terminal listed twice makes Dictionary.Add throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<FamilyInstance, List<Duct>> GetTakeOffDuctsOfTerminals(IList<Duct> ducts, IList<FamilyInstance> terminals)
		{
			string text = "";
			HYDuctConnect hyductConnect = new HYDuctConnect();
			int connectType = -1;
			Dictionary<FamilyInstance, List<Duct>> dictionary = new Dictionary<FamilyInstance, List<Duct>>();
			foreach (FamilyInstance familyInstance in terminals)
			{
				List<Duct> candidateDucts = new List<Duct>();
				foreach (Duct duct in ducts)
				{
					// Reset before each check so a code left from the previous duct is not read
					// again.
					connectType = -1;
					text = hyductConnect.CheckTerminalBeCovered(duct, familyInstance, ref connectType, true);
					bool isCoveredBelow = connectType == 33 && !string.IsNullOrEmpty(text);
					if (isCoveredBelow)
					{
						candidateDucts.Add(duct);
					}
					else
					{
						bool isSide = connectType == 22;
						if (isSide)
						{
							candidateDucts.Add(duct);
						}
					}
				}
				dictionary.Add(familyInstance, candidateDucts);
			}
			return dictionary;
		}

		/// <summary>
		/// A duct is a candidate when the cover check gives an empty message or
		/// CheckTerminalSizeBiggerThanDuctSize is true. With an empty message and code 22 or 33,
		/// the terminal's projection must also lie on the duct. A non-empty message leaves isOnDuct
		/// true, so that projection test is skipped. Every terminal is keyed, even with no
		/// candidates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<FamilyInstance, List<Duct>> GetCoverDuctsOfTerminals(IList<Duct> ducts, IList<FamilyInstance> terminals)
		{
			HYDuctConnect hyductConnect = new HYDuctConnect();
			int connectType = -1;
			Dictionary<FamilyInstance, List<Duct>> dictionary = new Dictionary<FamilyInstance, List<Duct>>();
			foreach (FamilyInstance familyInstance in terminals)
			{
				List<Duct> candidateDucts = new List<Duct>();
				foreach (Duct duct in ducts)
				{
					connectType = -1;
					string text = hyductConnect.CheckTerminalBeCovered(duct, familyInstance, ref connectType, true);
					bool isOnDuct = true;
					bool noMessage = string.IsNullOrEmpty(text);
					if (noMessage)
					{
						bool isSideOrBelow = connectType == 22 || connectType == 33;
						if (isSideOrBelow)
						{
							isOnDuct = this.IsTerminalProjectOnDuct(familyInstance, duct);
						}
					}
					bool canConnect = string.IsNullOrEmpty(text) || hyductConnect.CheckTerminalSizeBiggerThanDuctSize(duct, familyInstance);
					if (canConnect)
					{
						if (isOnDuct)
						{
							candidateDucts.Add(duct);
						}
					}
				}
				dictionary.Add(familyInstance, candidateDucts);
			}
			return dictionary;
		}

		/// <summary>
		/// Runs the cover check with false as its last argument and keeps only ducts with an empty
		/// message and code 22 or 33. Terminals with no candidate are left out of the map, which is
		/// how GroupDuctsAndTerminals detects them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<FamilyInstance, List<Duct>> GetSideDuctsOfTerminals(IList<Duct> ducts, IList<FamilyInstance> terminals)
		{
			HYDuctConnect hyductConnect = new HYDuctConnect();
			int connectType = -1;
			Dictionary<FamilyInstance, List<Duct>> dictionary = new Dictionary<FamilyInstance, List<Duct>>();
			foreach (FamilyInstance familyInstance in terminals)
			{
				List<Duct> candidateDucts = new List<Duct>();
				foreach (Duct duct in ducts)
				{
					connectType = -1;
					string text = hyductConnect.CheckTerminalBeCovered(duct, familyInstance, ref connectType, false);
					bool noMessage = string.IsNullOrEmpty(text);
					if (noMessage)
					{
						bool isSideOrBelow = connectType == 22 || connectType == 33;
						if (isSideOrBelow)
						{
							candidateDucts.Add(duct);
						}
					}
				}
				bool hasCandidates = candidateDucts.Count > 0;
				if (hasCandidates)
				{
					dictionary.Add(familyInstance, candidateDucts);
				}
			}
			return dictionary;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckTerminalOnDuct(FamilyInstance terminal, Duct duct)
		{
			bool result = false;
			bool isMissing = terminal == null || duct == null;
			bool checkResult;
			if (isMissing)
			{
				checkResult = false;
			}
			else
			{
				HYRevitTools.GetElementConnector(Domain.DomainHvac, terminal);
				checkResult = result;
			}
			return checkResult;
		}

		/// <summary>
		/// Projects the terminal's HVAC connector origin onto the line through the duct's start and
		/// end connectors and returns what IsPointOnLine reports for that point. A terminal without
		/// an HVAC connector would fail at the Origin read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTerminalProjectOnDuct(FamilyInstance terminal, Duct duct)
		{
			HYPiping<Duct> hypiping = new HYPiping<Duct>(duct);
			HYLine hyline = new HYLine(hypiping.StartConnector.Origin, hypiping.EndConnector.Origin);
			hyline.MakeUnBound();
			Connector elementConnector = HYRevitTools.GetElementConnector(Domain.DomainHvac, terminal);
			XYZ project = hyline.GetProject(elementConnector.Origin);
			bool isOnLine = hyline.IsPointOnLine(project);
			bool result;
			if (isOnLine)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Inverts terminal → candidate ducts into duct → terminals, using GetNearestDuct to keep
		/// one duct per terminal. Terminals for which no duct is found go to notConnTerminals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<Duct, List<FamilyInstance>> GroupTerminalsByDuct(Dictionary<FamilyInstance, List<Duct>> terminalDucts, ref List<FamilyInstance> notConnTerminals)
		{
			Duct duct = null;
			Dictionary<Duct, List<FamilyInstance>> dictionary = new Dictionary<Duct, List<FamilyInstance>>();
			foreach (KeyValuePair<FamilyInstance, List<Duct>> keyValuePair in terminalDucts)
			{
				FamilyInstance key = keyValuePair.Key;
				duct = this.GetNearestDuct(key, keyValuePair.Value);
				bool noDuct = duct == null;
				if (noDuct)
				{
					notConnTerminals.Add(key);
				}
				else
				{
					bool isEmpty = dictionary.Count < 1;
					if (isEmpty)
					{
						List<FamilyInstance> firstTerminals = new List<FamilyInstance>();
						firstTerminals.Add(key);
						dictionary.Add(duct, firstTerminals);
					}
					else
					{
						// An existing key is matched by element Id, so terminals whose nearest
						// duct has the same Id share one list.
						bool containsDuct = dictionary.Keys.Contains((Duct item) => item.Id == duct.Id);
						if (containsDuct)
						{
							dictionary[duct].Add(key);
						}
						else
						{
							List<FamilyInstance> newTerminals = new List<FamilyInstance>();
							newTerminals.Add(key);
							dictionary.Add(duct, newTerminals);
						}
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Returns null for a null or empty list. A single duct is returned without measuring.
		/// Otherwise the duct with the smallest distance that is not -1 wins. Example: distances
		/// -1, 4, 3 keep the first duct, then the second (the kept value is -1), then the third (3
		/// &lt; 4).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Duct GetNearestDuct(FamilyInstance terminal, List<Duct> ducts)
		{
			Duct duct = null;
			bool noDucts = ducts == null || ducts.Count < 1;
			if (noDucts)
			{
				duct = null;
			}
			else
			{
				bool singleDuct = ducts.Count == 1;
				if (singleDuct)
				{
					duct = ducts.First<Duct>();
				}
				else
				{
					double minDistance = -1.0;
					double distance = -1.0;
					for (int i = 0; i < ducts.Count; i++)
					{
						bool isFirst = i == 0;
						if (isFirst)
						{
							// The first duct is taken even if its distance is -1. Later ducts
							// replace it with a distance that is not -1 and is strictly smaller,
							// or that is not -1 while the kept one is, so on equal distances the
							// earlier duct wins.
							minDistance = this.GetTerminalDuctDistance(terminal, ducts[i]);
							duct = ducts[i];
						}
						else
						{
							distance = this.GetTerminalDuctDistance(terminal, ducts[i]);
							bool isCloser = distance != -1.0 && (distance < minDistance || minDistance == -1.0);
							if (isCloser)
							{
								minDistance = this.GetTerminalDuctDistance(terminal, ducts[i]);
								duct = ducts[i];
							}
						}
					}
				}
			}
			return duct;
		}

		/// <summary>
		/// Returns -1 unless the cover check gives code 11, 22 or 33; the check's message is
		/// ignored. Code 11 measures to the nearer duct end. Codes 22 and 33 measure to the
		/// projection on the duct axis, or to the nearest end when IsPointOnLine rejects the
		/// projection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetTerminalDuctDistance(FamilyInstance terminal, Duct duct)
		{
			double distance = -1.0;
			int connectType = -1;
			new HYDuctConnect().CheckTerminalBeCovered(duct, terminal, ref connectType, true);
			HYPiping<Duct> hypiping = new HYPiping<Duct>(duct);
			HYLine hyline = new HYLine(hypiping.StartConnector.Origin, hypiping.EndConnector.Origin);
			hyline.MakeUnBound();
			XYZ origin = HYRevitTools.GetElementConnector(Domain.DomainHvac, terminal).Origin;
			bool isEnd = connectType == 11;
			if (isEnd)
			{
				XYZ nearOrigin = hypiping.GetNearConnectorToPoint(origin).Origin;
				distance = nearOrigin.DistanceTo(origin);
			}
			else
			{
				bool isSideOrBelow = connectType == 22 || connectType == 33;
				if (isSideOrBelow)
				{
					XYZ xyz = hyline.GetProject(origin);
					bool notOnLine = !hyline.IsPointOnLine(xyz);
					if (notOnLine)
					{
						xyz = hypiping.GetNearConnectorToPoint(xyz).Origin;
					}
					distance = xyz.DistanceTo(origin);
				}
			}
			return distance;
		}

		/// <summary>
		/// Rectangle pick of ducts and terminals through HorizonDuctAndTerminalFilter. Both ref
		/// lists are replaced by SplitDuctsAndTerminals, and its message is returned. A cancelled
		/// pick raises OperationCanceledException to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SelectBatchConnElementSet(Selection sel, ref List<Duct> listDuct, ref List<FamilyInstance> terminals)
		{
			ISelectionFilter selectionFilter = null;
			string text = "";
			selectionFilter = new HorizonDuctAndTerminalFilter();
			text = StringEncryptor.Decrypt(11968);
			IList<Element> list = null;
			string result = "";
			string returnValue;
			try
			{
				list = sel.PickElementsByRectangle(selectionFilter, text);
				result = this.SplitDuctsAndTerminals(list, ref listDuct, ref terminals);
				bool hasMessage = !string.IsNullOrEmpty(result);
				if (hasMessage)
				{
					returnValue = result;
				}
				else
				{
					returnValue = result;
				}
			}
			catch (Autodesk.Revit.Exceptions.OperationCanceledException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		/// <summary>
		/// Same as the rectangle overload, but elements are picked one by one and each Reference is
		/// resolved through doc.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SelectBatchConnElementSet(Document doc, Selection sel, ref List<Duct> listDuct, ref List<FamilyInstance> terminals)
		{
			ISelectionFilter selectionFilter = null;
			string text = "";
			selectionFilter = new HorizonDuctAndTerminalFilter();
			text = StringEncryptor.Decrypt(12032);
			IList<Element> list = new List<Element>();
			string result = "";
			string returnValue;
			try
			{
				foreach (Reference reference in sel.PickObjects(ObjectType.Element, selectionFilter, text))
				{
					Element element = doc.GetElement(reference);
					list.Add(element);
				}
				result = this.SplitDuctsAndTerminals(list, ref listDuct, ref terminals);
				bool hasMessage = !string.IsNullOrEmpty(result);
				if (hasMessage)
				{
					returnValue = result;
				}
				else
				{
					returnValue = result;
				}
			}
			catch (Autodesk.Revit.Exceptions.OperationCanceledException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		/// <summary>
		/// Needs exactly one duct and at least one terminal from a rectangle pick. When the split
		/// succeeds, a second pick limited to that duct by GivenDuctFilter stores the clicked point
		/// in globalPoint, for BeCorrectOrientation to pick the near end. When the split fails,
		/// globalPoint is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SelectBatchConnElementSet(Selection sel, ref Duct duct, ref List<FamilyInstance> terminals, ref XYZ globalPoint)
		{
			ISelectionFilter selectionFilter = new HorizonDuctAndTerminalFilter();
			string text = StringEncryptor.Decrypt(12104);
			IList<Element> list = null;
			string result = "";
			string returnValue;
			try
			{
				list = sel.PickElementsByRectangle(selectionFilter, text);
				result = this.SplitSingleDuctAndTerminals(list, ref duct, ref terminals);
				bool hasMessage = !string.IsNullOrEmpty(result);
				if (hasMessage)
				{
					returnValue = result;
				}
				else
				{
					text = StringEncryptor.Decrypt(12170);
					Reference reference = sel.PickObject(ObjectType.Element, new GivenDuctFilter(duct), text);
					result = "";
					globalPoint = reference.GlobalPoint;
					returnValue = result;
				}
			}
			catch (Autodesk.Revit.Exceptions.OperationCanceledException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		/// <summary>
		/// Single-duct variant that picks elements one by one; its second prompt reuses the same
		/// string id as the rectangle version.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SelectBatchConnElementSetFinish(Document doc, Selection sel, ref Duct duct, ref List<FamilyInstance> terminals, ref XYZ globalPoint)
		{
			ISelectionFilter selectionFilter = new HorizonDuctAndTerminalFilter();
			string text = StringEncryptor.Decrypt(12232);
			IList<Element> list = new List<Element>();
			string result = "";
			string returnValue;
			try
			{
				foreach (Reference reference in sel.PickObjects(ObjectType.Element, selectionFilter, text))
				{
					Element element = doc.GetElement(reference);
					list.Add(element);
				}
				result = this.SplitSingleDuctAndTerminals(list, ref duct, ref terminals);
				bool hasMessage = !string.IsNullOrEmpty(result);
				if (hasMessage)
				{
					returnValue = result;
				}
				else
				{
					text = StringEncryptor.Decrypt(12170);
					Reference reference = sel.PickObject(ObjectType.Element, new GivenDuctFilter(duct), text);
					result = "";
					globalPoint = reference.GlobalPoint;
					returnValue = result;
				}
			}
			catch (Autodesk.Revit.Exceptions.OperationCanceledException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		//判断终端是否与风管在统一水平XOY上
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string CheckTerminalLevel(Duct duct, List<FamilyInstance> terminals)
		{
			// Only the duct's first connector is compared. A terminal's position is computed only
			// when its connector axis is not perpendicular to that connector's axis. The loop
			// stops at the first non-zero position, and that code is turned into a message;
			// position 0 gives an empty string.
			ConnectHelper connectHelper = new ConnectHelper();
			Connector connector = connectHelper.GetDuctConnector(duct)[0];
			int position = 0;
			foreach (Element element in terminals)
			{
				Connector hyelementConnector = connectHelper.GetHYElementConnector(element);
				bool notPerpendicular = !hyelementConnector.CoordinateSystem.BasisZ.IsPerpendicularTo(connector.CoordinateSystem.BasisZ);
				if (notPerpendicular)
				{
					position = ConnectHelper.CheckPositionBetweenElement(hyelementConnector, connector);
				}
				bool found = position != 0;
				if (found)
				{
					break;
				}
			}
			return this.GetPositionMessage(position);
		}

		/// <summary>
		/// Positions 1, 2 and 3 each have their own stored message; any other value, 0 included,
		/// returns an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetPositionMessage(int position)
		{
			string result = "";
			switch (position)
			{
				case 1:
					result = StringEncryptor.Decrypt(9354);
					break;
				case 2:
					result = StringEncryptor.Decrypt(9408);
					break;
				case 3:
					result = StringEncryptor.Decrypt(9462);
					break;
			}
			return result;
		}

		/// <summary>
		/// Replaces both ref outputs first, keeps the first duct picked, and counts all ducts.
		/// Checks run in order: no duct, then more than one duct, then no terminal, each with its
		/// own message. With several ducts, duct still holds the first one. Every FamilyInstance is
		/// treated as a terminal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SplitSingleDuctAndTerminals(IList<Element> elements, ref Duct duct, ref List<FamilyInstance> terminals)
		{
			int ductCount = 0;
			terminals = new List<FamilyInstance>();
			duct = null;
			foreach (Element element in elements)
			{
				bool isDuct = element is Duct;
				if (isDuct)
				{
					bool isFirstDuct = ductCount == 0;
					if (isFirstDuct)
					{
						duct = (element as Duct);
					}
					ductCount++;
				}
				bool isTerminal = element is FamilyInstance;
				if (isTerminal)
				{
					terminals.Add(element as FamilyInstance);
				}
			}
			bool noDuct = duct == null;
			string result;
			if (noDuct)
			{
				result = StringEncryptor.Decrypt(12306);
			}
			else
			{
				bool manyDucts = ductCount > 1;
				if (manyDucts)
				{
					result = StringEncryptor.Decrypt(12342);
				}
				else
				{
					bool noTerminals = terminals.Count < 1;
					if (noTerminals)
					{
						result = StringEncryptor.Decrypt(12378);
					}
					else
					{
						result = "";
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Replaces both ref lists and fills them by type. A missing duct is reported before a
		/// missing terminal, and an empty string means both lists have at least one item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SplitDuctsAndTerminals(IList<Element> elements, ref List<Duct> ducts, ref List<FamilyInstance> terminals)
		{
			terminals = new List<FamilyInstance>();
			ducts = new List<Duct>();
			foreach (Element element in elements)
			{
				bool isDuct = element is Duct;
				if (isDuct)
				{
					ducts.Add(element as Duct);
				}
				bool isTerminal = element is FamilyInstance;
				if (isTerminal)
				{
					terminals.Add(element as FamilyInstance);
				}
			}
			bool noDucts = ducts.Count < 1;
			string result;
			if (noDucts)
			{
				result = StringEncryptor.Decrypt(12428);
			}
			else
			{
				bool noTerminals = terminals.Count < 1;
				if (noTerminals)
				{
					result = StringEncryptor.Decrypt(12462);
				}
				else
				{
					result = "";
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the integer value of the DUCT_CONN_STYLE_TYPE parameter from the duct's type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetDuctConnectType(Duct duct)
		{
			return duct.DuctType.GetParameter(BuiltInParameter.DUCT_CONN_STYLE_TYPE).AsInteger();
		}
	}
}
