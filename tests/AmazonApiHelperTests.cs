/*
 * Checks two AmazonApiHelper routines against fixed results. SignQuery joins the query parameters
 * in sorted order, percent-encodes their values and appends a Signature made with the given secret
 * key. ParseItems reads an item lookup response into a Hashtable of JobRecord keyed by ASIN.
 * Because every expectation is an exact string or number, any change in ordering, encoding or
 * price conversion fails these tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class AmazonApiHelperTests
{
    [Fact]
    public void SignQuerySortsEncodesAndSignsWithTheSecretKey()
    {
        // The ordinal comparer sorts upper-case before lower-case, so AWSAccessKeyId ('W') comes
        // ahead of AssociateTag ('s'), as the expected string shows.
        SortedDictionary<string, string> query = new SortedDictionary<string, string>(StringComparer.Ordinal);
        query["Service"] = "AWSECommerceService";
        query["Operation"] = "ItemLookup";
        query["ItemId"] = "B001,B002";
        query["ResponseGroup"] = "ItemAttributes,Offers,OfferSummary";
        query["AWSAccessKeyId"] = "AKID";
        query["AssociateTag"] = "tag-20";
        query["Timestamp"] = "2026-12-14T01:00:00Z";
        // Commas become %2C and colons %3A. The Signature is itself percent-encoded and comes
        // last, after the sorted parameters.
        Assert.Equal("AWSAccessKeyId=AKID&AssociateTag=tag-20&ItemId=B001%2CB002&Operation=ItemLookup"
            + "&ResponseGroup=ItemAttributes%2COffers%2COfferSummary&Service=AWSECommerceService&Timestamp=2026-12-14T01%3A00%3A00Z"
            + "&Signature=Elq3%2B9odVnVGvQ2pOfUWz7X1TP9GH%2FY6%2FpyUw3dDAvg%3D",
            AmazonApiHelper.SignQuery(new Uri("http://webservices.amazon.com/onca/xml"), query, "1234567890"));
    }

    [Fact]
    public void ParseItemsReadsCentsAndMarksMissingOffersOutOfStock()
    {
        Hashtable result = new Hashtable();
        // The response has an Errors element ahead of the items. B002 has an empty OfferSummary
        // and no Offers. The result count of 2 shows that the Errors block adds no entry.
        AmazonApiHelper.ParseItems("<ItemLookupResponse xmlns='urn:x'><Items><Request><Errors><Error><Code>AWS.InvalidParameterValue</Code></Error></Errors></Request>"
            + "<Item><ASIN>B001</ASIN><ItemAttributes><Title>Full</Title></ItemAttributes><OfferSummary><LowestNewPrice><Amount>1100</Amount></LowestNewPrice>"
            + "<LowestUsedPrice><Amount>905</Amount></LowestUsedPrice></OfferSummary><Offers><Offer><OfferListing><Price><Amount>1250</Amount></Price>"
            + "<Availability>Usually ships in 24 hours</Availability></OfferListing></Offer></Offers></Item>"
            + "<Item><ASIN>B002</ASIN><ItemAttributes><Title>Gone</Title></ItemAttributes><OfferSummary /></Item></Items></ItemLookupResponse>", 3, result);
        JobRecord full = (JobRecord)result["B001"], gone = (JobRecord)result["B002"];
        // Amounts are in cents: 1250 becomes 12.5, 1100 becomes 11 and 905 becomes 9.05. The
        // market place passed in (3) is stored on the record.
        Assert.Equal(new object[] { "Full", 12.5, 11d, 9.05, "Usually ships in 24 hours", 3 },
            new object[] { full.ItemName, full.CurrentPrice, full.LowestNewPrice, full.LowestUsedPrice, full.Availability, full.MarketPlace });
        // With no offers, the current price is MAXPRICE, both lowest prices are -1 and
        // availability is empty.
        Assert.Equal(new object[] { "Gone", AmazonApiHelper.MAXPRICE, -1d, -1d, "" },
            new object[] { gone.ItemName, gone.CurrentPrice, gone.LowestNewPrice, gone.LowestUsedPrice, gone.Availability });
        Assert.Equal(2, result.Count);
    }
}
