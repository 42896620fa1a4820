/*
 * Wraps one shared InAppPurchaseDialog in a polled state machine for buying and consuming in-app
 * items. Each request (product info, ticket info, purchase or consume) sets dialogIsBusy and
 * records lastAction. update() is called repeatedly and acts once the dialog reports Finished. A
 * successful info fetch leads to a ticket fetch, which sets gotData and runs any pending buy or
 * use. A purchase leads to consuming the same item, and a finished consume reports the item to
 * AppMain.game.boughtItem. All state is static, so every instance shares one dialog and one
 * pending request.
 */
using System;
using System.Collections.Generic;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Services;

namespace Sample
{
	public class limeShop
	{
		/// <summary>
		/// Records which dialog request is outstanding, so update() knows how to continue when it
		/// finishes.
		/// </summary>
		enum ACTION {NONE, GET_ITEMS_INFO, GET_TICKET, PURCHASE, CONSUME} ;
		 
		private static InAppPurchaseDialog dialog = null;
		private static bool dialogIsBusy;
		private static bool gotData;

		private static int itemCount;
		private static ACTION lastAction;
		/// <summary>
		/// Product index of the last purchase or consume, reused for the follow-up consume and for
		/// a retry.
		/// </summary>
		private static int lastActionData;
		private static float[] prices;

		/// <summary>
		/// Together with tryToBuyIndex, holds a buy or use deferred until product data has arrived.
		/// </summary>
		private static bool tryToBuy;
		private static int tryToBuyIndex;
		/// <summary>
		/// Number of retries left after a failed purchase.
		/// </summary>
		private static int repeatCount;

		public limeShop()
		{
			// Only the first instance creates the dialog and resets the shared state; later
			// instances reuse both.
			if (dialog == null){
				System.Console.WriteLine("creating InAppPurchaseDialog");
				dialog = new InAppPurchaseDialog();

				dialogIsBusy=false;
				gotData=false;

				itemCount=dialog.ProductList.Count;
				lastAction= ACTION.NONE;
				prices= new float[4];
				tryToBuy=false;
				tryToBuyIndex=0;
				repeatCount=0;
			}
		}
		public void update(){
			// Polls only while a request is outstanding.
			if (dialogIsBusy==false) return;
			if (dialog == null) return;
			if (dialog.State == Sce.PlayStation.Core.Environment.CommonDialogState.Finished) {
				dialogIsBusy=false;

				if (dialog.Result != Sce.PlayStation.Core.Environment.CommonDialogResult.OK) {
					System.Console.WriteLine("Dialog result is \"" + dialog.Result.ToString () + "\"");
					// A canceled dialog only clears the busy flag, with no popup and no retry.
					if (dialog.Result == Sce.PlayStation.Core.Environment.CommonDialogResult.Canceled) {return;}
					else{
						if(lastAction == ACTION.GET_ITEMS_INFO || lastAction == ACTION.GET_TICKET){
							AppMain.game.popupCtrl.show(1,"","","","ERROR ACCESSING SHOP.","PLEASE TRY AGAIN LATER.","",0,1);
						}
						if(lastAction == ACTION.PURCHASE){
							System.Console.WriteLine("Purchase dialog failed\n");
							dialogIsBusy=false;
							lastAction=ACTION.NONE;
							gotData=false;
							// After buy(2, 1) fails, repeatCount goes from 1 to 0, tryToBuyIndex
							// becomes 2 and the data is fetched again, so the purchase is retried
							// once. A second failure shows the error popup.
							if(repeatCount>0){
								tryToBuy=true;
								tryToBuyIndex=lastActionData;
								repeatCount--;
								getItemsInfo();
							}else{
								AppMain.game.popupCtrl.show(1,"","","","ERROR ACCESSING SHOP.","PLEASE TRY AGAIN LATER.","",0,1);
							}
						}
						if(lastAction == ACTION.CONSUME){
							System.Console.WriteLine("Consume dialog failed\n");
							dialogIsBusy=false;
							lastAction=ACTION.NONE;
							gotData=false;
							// A failed consume refetches the data but does not queue the consume
							// again.
							getItemsInfo();
						}
					}
				} else {
					System.Console.WriteLine("Dialog finished ok");
					if(lastAction == ACTION.GET_ITEMS_INFO){
						System.Console.WriteLine("Last action: GET_ITEMS_INFO");
						listItems();
						getTicket();
					}else if(lastAction == ACTION.GET_TICKET){
						System.Console.WriteLine("Last action: GET_TICKET");
						listItems();
						gotData=true;

						if(tryToBuy){
							// If the item already has consumable tickets, it is consumed instead
							// of bought again.
							if(getProductCount(tryToBuyIndex)>0){
								use(tryToBuyIndex);
							}else buy(tryToBuyIndex,0);
							tryToBuy = false;
							tryToBuyIndex = 0;
						}
					}else if(lastAction == ACTION.PURCHASE){
						System.Console.WriteLine("Last action: PURCHASE");
						listItems();
						System.Console.WriteLine("We bought item "+lastActionData.ToString());
						use(lastActionData);
					}else if(lastAction == ACTION.CONSUME){
						System.Console.WriteLine("Last action: CONSUME");
						listItems();
						System.Console.WriteLine("We used item "+lastActionData.ToString());
						AppMain.game.boughtItem(lastActionData);
					}

					// Refreshes the cached product count after any successful request.
					itemCount = dialog.ProductList.Count;
				}
			}
		}

		public String[] getItemsLabels(){
			int i;
			List<string> t = new List<string>();

			for (i=0; i<itemCount; i++){
				t.Add(dialog.ProductList [i].Label);
			}
			// Returns null rather than an empty array when there are no products.
			if (t.Count == 0) return null;
			return t.ToArray();

		}

		public void getItemsInfo(){
			// Skips the fetch while data is held. Failing purchases and consumes clear gotData
			// first, so their call here does fetch.
			if (gotData) return;
			var nextLabels = getItemsLabels();
			try{
				dialog.GetProductInfo(nextLabels);
				dialogIsBusy=true;
				lastAction = ACTION.GET_ITEMS_INFO;
			} catch(Exception ex){
				System.Console.WriteLine("error" + ex);
				dialogIsBusy=false;
				lastAction = ACTION.NONE;
			}
		}

		/// <summary>
		/// Runs after product info succeeds; its completion in update() is what sets gotData.
		/// </summary>
		public void getTicket(){
			try {
				dialog.GetTicketInfo();
				dialogIsBusy=true;
				lastAction=ACTION.GET_TICKET;
			}
			catch (Exception ex) {
				System.Console.WriteLine("error" + ex);
			}
		}

		public bool didGotData(){
			return gotData;
		}

		public bool isBusy(){
			return dialogIsBusy;
		}

		public void listItems(){
			// Prints nothing while a request is outstanding.
			if (dialogIsBusy) {
				System.Console.WriteLine("Store is busy");
				return;
			}
			System.Console.WriteLine("################################");
			for (int i=0; i<itemCount; i++) {
				System.Console.WriteLine (string.Format ("{0}/{1}/{2}/{3}",
                                         	dialog.ProductList [i].Label,
                                         	dialog.ProductList [i].Price,
				                              dialog.ProductList [i].IsTicketValid,
                                         	dialog.ProductList [i].ConsumableTicketCount
                                		     ));
			}
			System.Console.WriteLine("################################");
		}

		public void buy(int p, int repeats){
			// Any positive repeats arms exactly one retry. A repeats of 0 leaves an already armed
			// retry unchanged.
			if(repeats > 0) repeatCount = 1;

			// Without data, the purchase is deferred until update() finishes the fetch chain. It
			// then buys the item, or consumes it if tickets are already owned.
			if (!gotData) {
				tryToBuy = true;
				tryToBuyIndex = p;
				getItemsInfo(); // should download
				return;
			}
			try {
				// The flags are set before Purchase so that update() handles the result as a
				// purchase. On an exception they are cleared and the data is refetched.
				dialogIsBusy = true;
				lastAction = ACTION.PURCHASE;
				lastActionData = p;
				dialog.Purchase(dialog.ProductList [p].Label);

			}
			catch (Exception ex) {
				System.Console.WriteLine("error on purchase"+ ex);
				dialogIsBusy=false;
				lastAction = ACTION.NONE;
				gotData=false;
				getItemsInfo();
			}
		}

		public void use(int p){
			// Deferred through the same tryToBuy path, so once data arrives the item is bought if
			// it has no tickets.
			if (!gotData) {
				tryToBuy = true;
				tryToBuyIndex = p;
				getItemsInfo(); // should download
				return;
			}
			try {
				dialogIsBusy=true;
				lastAction = ACTION.CONSUME;
				lastActionData=p;
				dialog.Consume(dialog.ProductList [p].Label);

			}
			catch (Exception ex) {
				System.Console.WriteLine("error on consume "+ ex);
				dialogIsBusy=false;
				lastAction = ACTION.NONE;
				gotData=false;
				getItemsInfo();
			}
		}

		/// <summary>
		/// Indexes ProductList directly, so p must be below the product count.
		/// </summary>
		public string getProductPrice(int p){
			return dialog.ProductList [p].Price;
		}

		public int getProductCount(int p){
			return dialog.ProductList [p].ConsumableTicketCount;
		}

	}

}
