/*
 * Holds store product details for lookup by product id. ProductInfo is a read-only record filled
 * once by its constructor, and ProductInfoManager is a lazily created singleton that keeps those
 * records in an ArrayList. InitProduct empties the list before a fresh batch, AddProduct appends,
 * and GetProduct scans for a match.
 */
using System.Collections;
using UnityEngine;

public class ProductInfo
{
    string productId;
    public string ProductId
    {
        get { return productId; }
    }

    string priceWord;
    public string PriceWord
    {
        get { return priceWord; }
    }

    double priceAmount;
    public double PriceAmount
    {
        get { return priceAmount; }
    }

    string priceCurrencyCode;
    public string PriceCurrencyCode
    {
        get { return priceCurrencyCode; }
    }

    string title;
    public string Title
    {
        get { return title; }
    }

    string description;
    public string Description
    {
        get { return description; }
    }

    public ProductInfo(string pid, string pWord, double pAmount, string pCurCode, string name, string desc)
    {
        this.productId = pid;
        this.priceWord = pWord;
        this.priceAmount = pAmount;
        this.priceCurrencyCode = pCurCode;
        this.title     = name;
        this.description = desc;
    }
}

public class ProductInfoManager
{
    private static ProductInfoManager instance;

    private ArrayList productInfoList;

    public ProductInfoManager()
    {

    }

    public static ProductInfoManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ProductInfoManager();
        }

        return instance;
    }

    /// <summary>
    /// Creates the list if needed and clears it, so products from an earlier load are dropped.
    /// </summary>
    public void InitProduct()
    {
        if (this.productInfoList == null)
        {
            this.productInfoList = new ArrayList();
        }

        if (this.productInfoList.Count != 0)
        {
            this.productInfoList.Clear();
        }
    }

    /// <summary>
    /// There is no duplicate check: adding the same id twice keeps both, and GetProduct returns the
    /// one added first.
    /// </summary>
    public void AddProduct(string pid, string pWord, double pAmount, string pCurCode, string name, string desc)
    {
        if (this.productInfoList == null)
        {
            this.productInfoList = new ArrayList();
        }

        ProductInfo p = new ProductInfo(pid, pWord, pAmount, pCurCode, name, desc);
        this.productInfoList.Add(p);
    }

    public ProductInfo GetProduct(string pid)
    {
        // Returns null both before any product is added and when no id matches.
        if (this.productInfoList == null)
        {
            return null;
        }

        foreach (ProductInfo p in this.productInfoList)
        {
            // Equals compares ordinally and case-sensitively, so "Gem" does not match "gem".
            if (p != null && p.ProductId.Equals(pid))
            {
                return p;
            }
        }

        return null;
    }
}
