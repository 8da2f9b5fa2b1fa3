/*
 * Price breakdown for one parent order. parentOrderMap holds order-wide totals: retail price with
 * and without tax, tax, shipping, discounts from the marketplace and from the seller, refunds,
 * customer payment and estimated revenue. orderList repeats the relevant figures for each line,
 * with unit prices, quantity and tax rates. Every money value is a separate small class with the
 * same two fields, a currency string and an int amount. Line-level classes that share a name with
 * a parent-level class carry a 1 suffix.
 */
namespace Temu.Model.Order
{
    /// <summary>
    /// warning is a plain string array returned alongside the figures; nothing here gives it
    /// further structure.
    /// </summary>
    public class GetOrderPriceDetailsResponse
    {
        public Parentordermap parentOrderMap { get; set; }
        public Orderlist[] orderList { get; set; }
        public string[] warning { get; set; }
    }


    /// <summary>
    /// Every property except parentOrderSn has its own single-use type, so same-shaped values
    /// cannot be swapped by type and each must be named explicitly.
    /// </summary>
    public class Parentordermap
    {
        public Shiptaxamount shipTaxAmount { get; set; }
        public Shipamounttotaltaxincl shipAmountTotalTaxIncl { get; set; }
        public Customerpaid customerPaid { get; set; }
        public Retailpricetotaltaxincl retailPriceTotalTaxIncl { get; set; }
        /// <summary>
        /// taxTotal, temuTaxTotal and taxTotalAfterDiscount are three separate tax figures at order
        /// level.
        /// </summary>
        public Taxtotal taxTotal { get; set; }
        public Refundstotal refundsTotal { get; set; }
        public Estimatedrevenue estimatedRevenue { get; set; }
        public Discountfromtemu discountFromTEMU { get; set; }
        public Discountfromseller discountFromSeller { get; set; }
        public Producttaxamount productTaxAmount { get; set; }
        public Temutaxtotal temuTaxTotal { get; set; }
        public Taxtotalafterdiscount taxTotalAfterDiscount { get; set; }
        public Retailpricetotaltaxexcl retailPriceTotalTaxExcl { get; set; }
        /// <summary>
        /// Same key name as parentOrderSn in the order list and detail shapes.
        /// </summary>
        public string parentOrderSn { get; set; }
        public Estimatedrevenuededuction estimatedRevenueDeduction { get; set; }
        public Shippingamounttotal shippingAmountTotal { get; set; }
        public Totaldiscount totalDiscount { get; set; }
        public Basepricetotal basePriceTotal { get; set; }
    }

    /// <summary>
    /// amount is an int, so it holds whole numbers only, up to 2147483647, in whatever unit the
    /// response uses; currency is free text and is not checked against a list.
    /// </summary>
    public class Shiptaxamount
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Shipamounttotaltaxincl
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Customerpaid
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Retailpricetotaltaxincl
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Taxtotal
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Refundstotal
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Estimatedrevenue
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Discountfromtemu
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Discountfromseller
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Producttaxamount
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Temutaxtotal
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Taxtotalafterdiscount
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Retailpricetotaltaxexcl
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Estimatedrevenuededuction
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Shippingamounttotal
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Totaldiscount
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Basepricetotal
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    /// <summary>
    /// One entry per order line, keyed by orderSn, with its own unit prices and base price in
    /// addition to the line totals and discounts.
    /// </summary>
    public class Orderlist
    {
        public Shiptaxamount1 shipTaxAmount { get; set; }
        public Shipamounttotaltaxincl1 shipAmountTotalTaxIncl { get; set; }
        /// <summary>
        /// quantity is an int count with no currency, sitting beside both per-unit and total
        /// amounts.
        /// </summary>
        public int quantity { get; set; }
        public string orderSn { get; set; }
        public Retailpricetotaltaxincl1 retailPriceTotalTaxIncl { get; set; }
        public Unitretailpricevatincl unitRetailPriceVatIncl { get; set; }
        public Discountfromtemu1 discountFromTEMU { get; set; }
        public Producttaxamount1 productTaxAmount { get; set; }
        public Discountfromseller1 discountFromSeller { get; set; }
        public Unitbaseprice unitBasePrice { get; set; }
        public Unitretailpricevatexcl unitRetailPriceVatExcl { get; set; }
        /// <summary>
        /// Tax rates are plain ints without a currency, unlike every amount next to them.
        /// </summary>
        public int shipTaxRate { get; set; }
        public int productTaxRate { get; set; }
        public Baseprice basePrice { get; set; }
    }

    /// <summary>
    /// Same two fields as Shiptaxamount but a distinct type, so a line value cannot be assigned to
    /// the parent property without copying currency and amount.
    /// </summary>
    public class Shiptaxamount1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Shipamounttotaltaxincl1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Retailpricetotaltaxincl1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    /// <summary>
    /// Unit prices have no counterpart on parentOrderMap.
    /// </summary>
    public class Unitretailpricevatincl
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Discountfromtemu1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Producttaxamount1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Discountfromseller1
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Unitbaseprice
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Unitretailpricevatexcl
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

    public class Baseprice
    {
        public string currency { get; set; }
        public int amount { get; set; }
    }

}
