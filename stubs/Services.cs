// Plain stand-in for the PSM runtime (Sce.PlayStation.Core), not the real SDK.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Sce.PlayStation.Core.Environment;

namespace Sce.PlayStation.Core.Services
{
	public class InAppPurchaseProduct
	{
		internal InAppPurchaseProduct(string label, string listPrice)
		{
			Label = label;
			Price = "";
			ListPrice = listPrice;
		}

		internal readonly string ListPrice;	// price="..." in app.xml, shown once product info was fetched

		public string Label { get; private set; }
		public string Price { get; internal set; }
		public bool IsTicketValid { get; internal set; }
		public int ConsumableTicketCount { get; internal set; }
	}

	public class InAppPurchaseProductList
	{
		private readonly List<InAppPurchaseProduct> items = new List<InAppPurchaseProduct>();

		internal void Add(InAppPurchaseProduct p) { items.Add(p); }

		internal InAppPurchaseProduct Find(string label)
		{
			foreach (var p in items)
				if (p.Label == label) return p;
			throw new ArgumentException("unknown product label: " + label);
		}

		public int Count { get { return items.Count; } }
		public InAppPurchaseProduct this[int index] { get { return items[index]; } }
	}

	// Billing stand-in: no store, nobody pays. Products are those of /Application/app.xml
	// (<product_list><product label="..." price="..."> in order). Each call makes State Running;
	// it is Finished once a frame has been presented (SwapBuffers) after the call.
	// GetProductInfo / GetTicketInfo finish OK with no tickets; Purchase finishes with Error
	// unless a test has set TestPays; Consume finishes OK only if the product holds a ticket.
	public class InAppPurchaseDialog
	{
		// Test hook, never set by the game: when true, Purchase succeeds and gives one ticket.
		public static bool TestPays { get; set; }

		private enum Call { ProductInfo, TicketInfo, Purchase, Consume }

		private readonly InAppPurchaseProductList products = new InAppPurchaseProductList();
		private CommonDialogState state = CommonDialogState.None;
		private CommonDialogResult result = CommonDialogResult.OK;
		private Call call;
		private InAppPurchaseProduct[] callProducts;
		private long callSwap;

		public InAppPurchaseDialog()
		{
			const string appXml = "/Application/app.xml";
			if (!File.Exists(appXml)) return;
			var doc = new XmlDocument();
			doc.Load(appXml);
			foreach (XmlNode node in doc.GetElementsByTagName("*")) {
				var e = node as XmlElement;
				if (e == null || e.LocalName != "product" || e.ParentNode == null || e.ParentNode.LocalName != "product_list")
					continue;
				products.Add(new InAppPurchaseProduct(e.GetAttribute("label"), e.GetAttribute("price")));
			}
		}

		public InAppPurchaseProductList ProductList { get { return products; } }
		public CommonDialogState State { get { Complete(); return state; } }
		public CommonDialogResult Result { get { Complete(); return result; } }

		public void GetProductInfo(string[] labels)
		{
			if (labels == null) throw new ArgumentNullException("labels");
			var list = new InAppPurchaseProduct[labels.Length];
			for (int i = 0; i < labels.Length; i++) list[i] = products.Find(labels[i]);
			Start(Call.ProductInfo, list);
		}

		public void GetTicketInfo()
		{
			Start(Call.TicketInfo, null);
		}

		public void Purchase(string label)
		{
			Start(Call.Purchase, new[] { products.Find(label) });
		}

		public void Consume(string label)
		{
			Start(Call.Consume, new[] { products.Find(label) });
		}

		private void Start(Call c, InAppPurchaseProduct[] targets)
		{
			call = c;
			callProducts = targets;
			callSwap = PsmHost.TotalSwaps;
			state = CommonDialogState.Running;
		}

		private void Complete()
		{
			if (state != CommonDialogState.Running || PsmHost.TotalSwaps <= callSwap) return;
			result = CommonDialogResult.OK;
			switch (call) {
			case Call.ProductInfo:
				foreach (var p in callProducts) p.Price = p.ListPrice;
				break;
			case Call.TicketInfo:
				for (int i = 0; i < products.Count; i++)
					products[i].IsTicketValid = products[i].ConsumableTicketCount > 0;
				break;
			case Call.Purchase:
				if (TestPays) {
					callProducts[0].ConsumableTicketCount = 1;
					callProducts[0].IsTicketValid = true;
				} else {
					result = CommonDialogResult.Error;
				}
				break;
			case Call.Consume:
				if (callProducts[0].ConsumableTicketCount > 0) {
					callProducts[0].ConsumableTicketCount--;
					callProducts[0].IsTicketValid = callProducts[0].ConsumableTicketCount > 0;
				} else {
					result = CommonDialogResult.Error;
				}
				break;
			}
			state = CommonDialogState.Finished;
		}
	}
}
