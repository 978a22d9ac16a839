/*
 * Gives the price watcher account tokens, stored settings and product lookups. FetchPrices splits
 * the ASIN list into batches and builds a sorted query for each. It signs that query with
 * SignQuery, downloads the answer and lets ParseItems add one JobRecord per item to a shared table
 * keyed by ASIN. The registry, decryption and XML helpers keep no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

/// <summary>
/// Helpers for the product API, the stored settings and the backup file
/// </summary>
public static class AmazonApiHelper
{
    /// <summary>
    /// Stands for no current price: ParseItems stores it when an item has no offer price, and new
    /// jobs start with it.
    /// </summary>
    public const double MAXPRICE = 999999999;
    const int MaxItemIds = 10;

    /// <summary>
    /// Token that names the e-mail's account on the price-watch service: SHA-1 of the e-mail, hex
    /// </summary>
    public static string ComputeSha1Token(string email)
    {
        using (SHA1 sha = SHA1.Create())
        {
            StringBuilder token = new StringBuilder();
            // Each hash byte becomes two lowercase hex digits, so the token is always 40
            // characters.
            foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(email)))
                token.Append(b.ToString("x2"));
            return token.ToString();
        }
    }

    /// <summary>
    /// Read a value of the program's registry key, missing gives empty
    /// </summary>
    public static string ReadRegistryValue(string name)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\PriceWatch"))
        {
            // The key is opened read-only under the current user's hive, and a value of another
            // kind is turned into text by Convert.ToString.
            return key == null ? string.Empty : Convert.ToString(key.GetValue(name, string.Empty));
        }
    }

    /// <summary>
    /// Undo the current user's protection of a Base64 value
    /// </summary>
    public static string Decrypt(string value)
    {
        if (String.IsNullOrEmpty(value))
            return string.Empty;
        // Only the same Windows user who protected the value, with no extra entropy, can read it
        // back.
        return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
    }

    public static string SerializeToXml(object value)
    {
        StringWriter writer = new StringWriter();
        // The runtime type, not the declared one, chooses the serializer, so a derived object
        // writes its own fields.
        new XmlSerializer(value.GetType()).Serialize(writer, value);
        return writer.ToString();
    }

    public static object DeserializeFromXml(string xml, Type type)
    {
        return new XmlSerializer(type).Deserialize(new StringReader(xml));
    }

    /// <summary>
    /// Look the items up in the product API of the market place, keyed by ASIN
    /// </summary>
    public static Hashtable FetchPrices(ArrayList asins, string accountName, string accountPassword, int marketPlace, string associateTag)
    {
        Hashtable result = new Hashtable();
        // Requests go out in batches of MaxItemIds: 23 ASINs give requests of 10, 10 and 3, and an
        // empty list sends nothing and returns an empty table.
        for (int start = 0; start < asins.Count; start += MaxItemIds)
        {
            string[] itemIds = new string[Math.Min(MaxItemIds, asins.Count - start)];
            asins.CopyTo(start, itemIds, 0, itemIds.Length);
            // Ordinal order keeps the keys in byte order, which is the order SignQuery walks them
            // to build both the signed text and the sent query.
            SortedDictionary<string, string> query = new SortedDictionary<string, string>(StringComparer.Ordinal);
            query["Service"] = "AWSECommerceService";
            query["Operation"] = "ItemLookup";
            query["ItemId"] = String.Join(",", itemIds);
            query["ResponseGroup"] = "ItemAttributes,Offers,OfferSummary";
            query["AWSAccessKeyId"] = accountName;
            query["AssociateTag"] = associateTag;
            query["Timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            // Each market number needs its own app setting, so market 100 reads
            // ProductApiEndpoint100.
            Uri endpoint = new Uri(ConfigurationManager.AppSettings["ProductApiEndpoint" + marketPlace]);
            string url = endpoint + "?" + SignQuery(endpoint, query, accountPassword);
            // An exception from any download ends the whole call, and the results of earlier
            // batches are not returned.
            using (WebClient client = new WebClient())
                ParseItems(client.DownloadString(url), marketPlace, result);
        }
        return result;
    }

    /// <summary>
    /// The sorted, RFC 3986-encoded query with its HMAC-SHA256 Signature
    /// </summary>
    public static string SignQuery(Uri endpoint, SortedDictionary<string, string> query, string secretKey)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> pair in query)
            pairs.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
        string canonical = String.Join("&", pairs.ToArray());
        // Method, lowercase host, path and query are joined by newlines, and the query returned is
        // this same canonical text, so what is sent is what was signed.
        string toSign = "GET\n" + endpoint.Authority.ToLowerInvariant() + "\n" + endpoint.AbsolutePath + "\n" + canonical;
        using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey)))
        {
            string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign)));
            // The Base64 signature is escaped because it can hold plus, slash and equals signs.
            return canonical + "&Signature=" + Uri.EscapeDataString(signature);
        }
    }

    /// <summary>
    /// Read each Item of an ItemLookup answer into a JobRecord; amounts are in cents
    /// </summary>
    public static void ParseItems(string xml, int marketPlace, Hashtable result)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
        // XPath without a prefix matches only elements in no namespace, so prefix a is bound to
        // the namespace of the answer's root.
        ns.AddNamespace("a", doc.DocumentElement.NamespaceURI);
        foreach (XmlNode item in doc.SelectNodes("//a:Items/a:Item", ns))
        {
            JobRecord record = new JobRecord();
            record.ASIN = item.SelectSingleNode("a:ASIN", ns).InnerText;
            record.ItemName = Text(item, "a:ItemAttributes/a:Title", ns);
            record.Availability = Text(item, "a:Offers/a:Offer/a:OfferListing/a:Availability", ns);
            record.CurrentPrice = Amount(item, "a:Offers/a:Offer/a:OfferListing/a:Price/a:Amount", ns, MAXPRICE);
            record.LowestNewPrice = Amount(item, "a:OfferSummary/a:LowestNewPrice/a:Amount", ns, -1);
            record.LowestUsedPrice = Amount(item, "a:OfferSummary/a:LowestUsedPrice/a:Amount", ns, -1);
            record.MarketPlace = marketPlace;
            // A repeated ASIN overwrites the earlier record.
            result[record.ASIN] = record;
        }
    }

    static string Text(XmlNode item, string path, XmlNamespaceManager ns)
    {
        XmlNode node = item.SelectSingleNode(path, ns);
        return node == null ? string.Empty : node.InnerText;
    }

    static double Amount(XmlNode item, string path, XmlNamespaceManager ns, double missing)
    {
        XmlNode node = item.SelectSingleNode(path, ns);
        // Amounts arrive in whole cents, so "1999" gives 19.99; the invariant culture keeps
        // parsing independent of the user's locale.
        return node == null ? missing : Double.Parse(node.InnerText, CultureInfo.InvariantCulture) / 100;
    }
}
