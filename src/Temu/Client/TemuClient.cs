/*
 * Connects the broker's product and order commands to the Temu seller Open API, turning local
 * Product and Order models into requests and back. Almost every call goes through
 * ExecuteOpenApiRequest, which merges the credentials from the Context with the endpoint, a
 * timestamp and a signature, posts through RestClient, and throws when the response's success flag
 * is false. Image bytes take a separate multipart path through ExecuteApiRequest. The price, stock
 * and product-creation batches catch exceptions per product and report them as CommandResult
 * entries, so one bad item does not stop the rest. Price updates depend on a symbol-to-ids cache
 * that only the product listing fills.
 */
using Broker.BrokerTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.Linq;
using Temu.Client.Model;
using Temu.Config;
using Temu.Enum;
using Temu.Enum.Request;
using Temu.Model;
using Temu.Model.AccessToken;
using Temu.Model.Attribute;
using Temu.Model.File;
using Temu.Model.Order;
using Temu.Model.Product;
using Temu.Model.Product.Request;
using Temu.Model.Product.Response;
using Temu.Model.Variation;
using Temu.REST;
using Temu.Services;
using static Temu.Model.Product.GetProductCategoryResponse;

namespace Temu.Client
{
    public class TemuClient : IDisposable
    {
        /// <summary>
        /// Child spec name used when a variation offers no spec value; GetSpecId asks the API to
        /// create a spec with this name.
        /// </summary>
        private const string DefauiltSpecificationValue = "-";
        /// <summary>
        /// Compared with the lower-cased parentSpecName to choose the variation used when the
        /// category marks none as required.
        /// </summary>
        private const string DefauiltParentSpecificationNamePl = "model";

        private Context _context;
        private REST.RestClient _restClient;
        /// <summary>
        /// Maps a store SKU symbol (skuSn) to its goods and SKU ids. It is written only by
        /// ConvertStoreProductResponseToProductListItem, which clears it first, and read by
        /// UpdateProductPrices. The instance keeps it between calls, so prices use whatever the
        /// most recent listing left in it.
        /// </summary>
        private Dictionary<string, StoreProductCacheDto> _productCacheSymbolVsStoreProduct = new Dictionary<string, StoreProductCacheDto>();

        /// <summary>
        /// Updates prices one product at a time by looking up each symbol in the cache. An empty
        /// cache triggers a full listing first. A non-empty cache is used as it is, so a symbol
        /// added to the store after the last listing is reported as not found.
        /// </summary>
        public IEnumerable<CommandResult> UpdateProductPrices(List<Product> products)
        {
            // musimy mieć zaladowany slownik SPU = { GoodsId, SkuId }
            if (_productCacheSymbolVsStoreProduct.Count == 0)
            {
                // The returned list is discarded; the call runs to fill the cache. A
                // duplicate-symbol exception from it is outside any try, so it ends the whole
                // batch.
                GetProductListItems();
            }

            var result = new List<CommandResult>();

            foreach (var product in products)
            {
                // local_id.Value is read outside the try, so a product without local_id ends the
                // method with an exception rather than a failed result.
                var responseResult = new CommandResult { id = product.local_id.Value, success = true };

                try
                {
                    // The lookup is exact and case-sensitive under the default comparer, and the
                    // symbol is not trimmed here.
                    if(!_productCacheSymbolVsStoreProduct.TryGetValue(product.symbol, out var currentProduct))
                    {
                        throw new Exception("Nie znaleziono w sklepie produktu o symbolu " + product.symbol + " do zaktualizowania ceny.");
                    }

                    // Only price_gross and currency are sent; the net price and VAT rate on the
                    // Product are not used.
                    UpdateProductPrice(currentProduct.GoodsId, currentProduct.SkuId, product.Price.price_gross, product.Price.currency);
                }
                catch (Exception e)
                {
                    responseResult.success = false;
                    responseResult.message = e.Message;
                }
                finally
                {
                    // The finally adds the entry whether the update succeeded or threw, so the
                    // output has one entry per input product, in input order.
                    result.Add(responseResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Sends a price change for one SKU of one goods. The amount is formatted with two
        /// decimals, so 19.999 becomes "20.00" and 5 becomes "5.00".
        /// </summary>
        private void UpdateProductPrice(long goodsId, long skuId, decimal grossPrice, string currency)
        {
            var requestPayloadChange = new[]
            {
                new Changeskupricedtolist
                {
                    skuChangePriceBaseDTOList = new[]
                    {
                        new Skuchangepricebasedtolist
                        {
                            skuId = skuId,
                            newSupplierPrice = new Newsupplierprice
                            {
                                amount = grossPrice.ToString("F2"), // only 2 digits allowed !!!
                                currency = currency
                            }
                        }
                    }
                }
            };

            var requestResult = ExecuteOpenApiRequest<UpdateProductPriceResponse.Result>("bg.local.goods.priceorder.change.sku.price", new Tuple<string, object>("goodsId", goodsId), new Tuple<string, object>("changeSkuPriceDTOList", requestPayloadChange));

            // A failure is ignored when the text of the reason map contains "supply price has not
            // changed", so re-sending an unchanged price counts as success. Any other failed SKU
            // throws, with the whole reason map in the message.
            if (requestResult.failedSkuList != null && requestResult.failedSkuList.Any() && !requestResult.failedSkuReasonMap.ToString().Contains("supply price has not changed"))
            {
                throw new Exception($"Nie udało się zaktualizować ceny. Error: {requestResult.failedSkuReasonMap}");
            }
        }

        /// <summary>
        /// Syncs stock with one query that reads the current stock of all symbols, then one edit
        /// request for each product whose stock differs.
        /// </summary>
        public List<CommandResult> UpdateProductStocks(List<Product> products)
        {
            var result = new List<CommandResult>();
            // Current stock is read for all products in one request by symbol. A symbol that
            // appears twice in the response keeps its last entry.
            Dictionary<string, StockMapDto> stockMap = GetProductStockDetails(products);

            foreach (var product in products)
            {
                var responseResult = new CommandResult { id = product.local_id.Value, success = true };

                try
                {
                    if(!stockMap.TryGetValue(product.symbol, out var stockMapDto))
                    {
                        throw new Exception("Nie znaleziono w sklepie produktu o symbolu " + product.symbol + " do zaktualizowania stanu magazynowego.");
                    }

                    // The cast to int drops any fraction, so 4.9 becomes 4. A null quantity throws
                    // inside the try and is reported as a failed result.
                    var newStock = (int)product.quantity.Value;

                    // Unchanged stock skips the API call. The continue is inside the try, so
                    // finally still runs and the product is reported as a success.
                    if(stockMapDto.CurrentStock == newStock)
                    {
                        continue;
                    }

                    UpdateProductStock(stockMapDto.GoodsId, stockMapDto.SkuId, newStock);
                }
                catch (Exception e)
                {
                    responseResult.success = false;
                    responseResult.message = e.Message;
                }
                finally
                {
                    result.Add(responseResult);
                }
            }

            return result;
        }

        private Dictionary<string, StockMapDto> GetProductStockDetails(List<Product> products)
        {
            // Symbols are sent exactly as they are on the products. The map is keyed by the
            // returned outSkuSn, so a symbol that differs only by whitespace is not found later.
            var skuIds = products.Select(x => x.symbol).ToArray();
            var requestResult = ExecuteOpenApiRequest<GetProductStockListReponse.Result>("temu.local.goods.sku.stock.query", new Tuple<string, object>("outSkuSnList", skuIds));

            var stockMap = new Dictionary<string, StockMapDto>();

            // One goods entry can carry several SKUs. Each SKU becomes its own entry keyed by its
            // external symbol and carries the parent goodsId that the edit call needs.
            foreach(var item in requestResult.stockList)
            {
                foreach(var stockItem in item.skuStockInfoList)
                {
                    var dto = new StockMapDto
                    {
                        SkuId = stockItem.skuId,
                        CurrentStock = stockItem.selfOrdinaryStock.stock,
                        GoodsId = item.goodsId
                    };

                    stockMap[stockItem.outSkuSn] = dto;
                }
            }

            return stockMap;
        }

        /// <summary>
        /// Sends the ERP quantity as stockTarget, the desired level, for one SKU; no difference
        /// from the current stock is computed.
        /// </summary>
        private void UpdateProductStock(long goodsId, long skuId, long quantity)
        {
            var requestResult = ExecuteOpenApiRequest<UpdateProductStockResponse.Result>("bg.local.goods.stock.edit",
                new Tuple<string, object>("goodsId", goodsId),
                new Tuple<string, object>("skuStockTargetList", new[]
                {
                    new Dictionary<string,object>
                    {
                        { "skuId" , skuId },
                        { "stockTarget" , quantity },
                    }
                }
            ));

            // Any SKU whose stockEditStatus is false fails the call. The message joins each failed
            // SKU's id, code and text, separated by commas.
            if (requestResult.skuStockEditStatusInfoList.Any(x => !x.stockEditStatus))
            {
                var failMessage = string.Join(", ", requestResult.skuStockEditStatusInfoList.Where(x => !x.stockEditStatus).Select(x => $"SkuId: {x.skuId}, ErrorCode: {x.errorCode}, ErrorMessage: {x.errorMsg}"));
                throw new Exception(failMessage);
            }
        }

        /// <summary>
        /// Uploads each image in two steps. The raw bytes go to the gallery endpoint with a fresh
        /// signature, and the returned file URL is then registered with a scaling type. catType 0
        /// selects apparel scaling and any other value selects non-apparel; the two branches are
        /// otherwise identical. The order of the ERP images is kept, and the first failure throws,
        /// which abandons the product.
        /// </summary>
        private List<string> CreateImages(Product erpProduct, Goodscatslist firstLeafCategory)
        {
            var imageUrls = new List<string>();

            foreach (var erpImage in erpProduct.images)
            {
                if (firstLeafCategory.catType == 0)
                {
                    // A new signature is requested for every image, so n images cost 3n requests:
                    // signature, gallery upload and registration.
                    var gallerieUploadSign = GetUploadImageSign();

                    var galleryStoreFileUrl = UploadGalerieImage(erpImage, gallerieUploadSign);
                    var storeImageUrl = UploadImage(galleryStoreFileUrl, ImageScalingType.Apperal);
                    imageUrls.Add(storeImageUrl);
                }
                else
                {
                    var galleryUploadSign = GetUploadImageSign();

                    var galleryStoreFileUrl = UploadGalerieImage(erpImage, galleryUploadSign);
                    var storeImageUrl = UploadImage(galleryStoreFileUrl, ImageScalingType.NonApperal); 

                    imageUrls.Add(storeImageUrl);
                }
            }

            return imageUrls;
        }

        /// <summary>
        /// Always asks for uploadFileType 1; the returned signature is passed unchanged to the
        /// gallery upload.
        /// </summary>
        private string GetUploadImageSign()
        {
            var requestResult = ExecuteOpenApiRequest<GetUploadFileSignatureResponse.Result>("bg.local.goods.gallery.signature.get", new Tuple<string, object>("uploadFileType", 1));

            return requestResult.signature;
        }

        /// <summary>
        /// Returns the URL the store gives the registered image. This URL, not the gallery one,
        /// goes into the SKU payload.
        /// </summary>
        private string UploadImage(string storeFileUrl, ImageScalingType imageScalingType)
        {
            var requestResult = ExecuteOpenApiRequest<UploadImageResponse.Result>("bg.local.goods.image.upload",
                new Tuple<string, object>("scalingType", imageScalingType),
                new Tuple<string, object>("fileUrl", storeFileUrl)
            );

            return requestResult.url;
        }

        /// <summary>
        /// Posts through the multipart path (third argument true), with the bytes under "image" and
        /// the signature under "upload_sign". The response's own success flag is checked in
        /// ExecuteApiRequest.
        /// </summary>
        private string UploadGalerieImage(byte[] imageData, string uploadSign)
        {
            var planUploadData = new Dictionary<string, object>
            {
                { "upload_sign", uploadSign },
                { "image", imageData },
            };

            var requestResult = ExecuteApiRequest<UploadGalerieFileResponse>("galerie/v3/store_image", planUploadData, true);

            return requestResult.url;
        }

        /// <summary>
        /// Always builds exactly one SKU, so a product created here never has several variants.
        /// Package values are sent as whole numbers in strings.
        /// </summary>
        private SkuListItemPayload[] CreateSkuListPayload(string symbol,
                                                        Product erpProduct,
                                                        CreateProductSpecificationPayload[] productSpecificationDetailsPayload,
                                                        List<string> imageUrls
        )
        {
            var skuList = new List<SkuListItemPayload>();

            // A weight above 1 is truncated to whole kilograms and anything else becomes 1. For
            // example, 2.7 gives 2, 0.5 gives 1, and a missing weight gives 1.
            var weight = erpProduct.weight.HasValue && erpProduct.weight.Value > decimal.One ? (int)erpProduct.weight.Value : 1; // (must in 1-100 KG);
            var dimensions = GetDimensions(erpProduct);

            // Dimensions are truncated, not rounded: 12.9 gives "12" and a value below 1 gives
            // "0". The unit on Dimensions is not read.
            var packageInfo = new PackageinfoPayload
            {
                height = ((int)dimensions.height).ToString(), // cm
                length = ((int)dimensions.depth).ToString(),
                width = ((int)dimensions.width).ToString(),
                weight = weight.ToString(),
            };

            var price = new PricePayload
            {
                basePrice = new Temu.Model.Product.Request.Baseprice
                {
                    amount = erpProduct.Price.price_gross.ToString("F2"), // only 2 digits allowed !!!
                    currency = erpProduct.Price.currency,
                },
            };
         
            // Only specId and parentSpecId are copied from each chosen specification.
            var specDetailsPayload = productSpecificationDetailsPayload
                .Select(x => new Temu.Model.Product.Request.SpecDetailsPayload 
                { 
                    specId = x.specId,
                    parentSpecId = x.parentSpecId 
                }).ToArray();

            // Quantity is cast to int; ValidateProduct has already required a positive whole
            // number.
            var skuPayload = new SkuListItemPayload
            {
                price = price,
                images = imageUrls.ToArray(),
                quantity = (int)erpProduct.quantity.Value,
                externalSkuId = symbol,
                packageInfo = packageInfo,
                specDetails = specDetailsPayload
            };

            // The EAN is sent only when it is present and not blank, with barcode type 1; its
            // format is not checked here.
            if (!string.IsNullOrWhiteSpace(erpProduct.ean))
            {
                skuPayload.barCodeType = 1; // EAN
                skuPayload.barCodeId = erpProduct.ean;
            }

            skuList.Add(skuPayload);

            return skuList.ToArray();
        }

        /// <summary>
        /// Chooses the specifications for the single SKU. If the category has required variations,
        /// every one of them is included. Otherwise one variation is used: the one named "model" in
        /// any letter case, or else the first one listed.
        /// </summary>
        private CreateProductSpecificationPayload[] CreateProductSpecificationDetailsPayload(long leafCategoryId)
        {
            var result = new List<CreateProductSpecificationPayload>();

            var categoryVariantSpecification = GetCategoryVariantSpecification(leafCategoryId);
            
            var requiredVariations = categoryVariantSpecification.Where(x => x.required).ToArray();

            if(requiredVariations.Length > 0)
            {
                // Select is lazy, so GetSpecId, which may call the API, runs only when AddRange
                // enumerates the sequence.
                var requiredVariantSpecification = requiredVariations
                    .Select(x => new CreateProductSpecificationPayload
                    {
                        parentSpecId = x.parentSpecId,
                        specId = GetSpecId(x, leafCategoryId),
                    });

                result.AddRange(requiredVariantSpecification);
            }
            else
            {
                // The match goes through ToLower, so "Model" and "MODEL" both match the constant.
                var variation = categoryVariantSpecification.Where(x => x.parentSpecName.ToLower() == DefauiltParentSpecificationNamePl)
                                    .FirstOrDefault();

                if(variation == null)
                {
                    variation = categoryVariantSpecification.FirstOrDefault();
                }

                var variationPayload = new CreateProductSpecificationPayload
                {
                    parentSpecId = variation.parentSpecId,
                    specId = GetSpecId(variation, leafCategoryId),
                };

                result.Add(variationPayload);
            }
           
            return result.ToArray();
        }

        /// <summary>
        /// Uses the first existing spec value of the variation. When there is none, it asks the API
        /// to create a spec named "-" under that variation and uses the returned id.
        /// </summary>
        private long GetSpecId(GetProductVariationResponse.Variation variation, long categoryId)
        {
            if (variation.specList != null && variation.specList.Length > 0)
            {
                return variation.specList[0].specId;
            }
            else
            {
                return CreateProductSpecificationId(categoryId, DefauiltSpecificationValue, variation.parentSpecId);
            }
        }


        /// <summary>
        /// Reads the variations of the leaf category in Polish, as every category call in this
        /// class does.
        /// </summary>
        private GetProductVariationResponse.Variation[] GetCategoryVariantSpecification(long firstLeafCategoryId)
        {
            var requestResult = ExecuteOpenApiRequest<GetProductVariationResponse.Result>("temu.local.product.variation.get",
                new Tuple<string, object>("catId", firstLeafCategoryId),
                new Tuple<string, object>("language", "pl")
            );

            return requestResult.variations;
        }

        /// <summary>
        /// Asks the API for the id of a child spec with the given name under parentSpecId.
        /// GetSpecId calls it with "-".
        /// </summary>
        private long CreateProductSpecificationId(long leafCategoryId, string specificationValue, long parentSpecId)
        {
            var requestResult = ExecuteOpenApiRequest<GetSpecificationIdResponse.Result>("bg.local.goods.spec.id.get",
                new Tuple<string, object>("catId", leafCategoryId),
                new Tuple<string, object>("language", "pl"),
                new Tuple<string, object>("parentSpecId", parentSpecId),
                new Tuple<string, object>("childSpecName", specificationValue)
            );

            return requestResult.specId;
        }

        /// <summary>
        /// Flattens the category tree into the broker's Category model. The list follows the
        /// depth-first traversal, so each category comes before its children.
        /// </summary>
        public List<Category> GetCategories()
        {
            return GetAllCategoriesFlat()
                .Select(x => new Category
                {
                    name = x.catName,
                    parent_id = (int)x.parentId,
                    id = (int)x.catId
                }).ToList();
        }

        /// <summary>
        /// The traversal starts from parent 0, which the code treats as the root.
        /// </summary>
        private List<Goodscatslist> GetAllCategoriesFlat()
        {
            var visited = new HashSet<long>(); // Zapobiega nieskończonej pętli
            var result = new List<Goodscatslist>();

            FetchCategoriesRecursive(0, visited, result);

            return result;
        }

        /// <summary>
        /// Makes one API request for each category it expands. With a level limit of 2, categories
        /// at level 2 appear in the result but their children are not requested.
        /// </summary>
        private void FetchCategoriesRecursive(long parentId, HashSet<long> visited, List<Goodscatslist> result)
        {
            var categories = GetCategoriesAtParentLevel(parentId);

            foreach (var cat in categories)
            {
                if (!visited.Contains(cat.catId))
                {
                    visited.Add(cat.catId);
                    result.Add(cat);

                    // Jeśli kategoria nie jest liściem, pobierz jej podkategorie, ale tylko do skonfigurowanego poziomu
                    if (!cat.leaf && cat.level < _context.getCategoriesMaxToLevel)
                    {
                        FetchCategoriesRecursive(cat.catId, visited, result);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a bare id so the recursive overload can start from it. If that id has no children,
        /// the wrapper itself is returned with only catId set, and its catType of 0 makes
        /// CreateImages use apparel scaling.
        /// </summary>
        private Goodscatslist GetFirstLeafCategoryId(long parentId)
        {
            return GetFirstLeafCategoryId(new Goodscatslist { catId = parentId });
        }

        /// <summary>
        /// This walks down the tree always taking the first child until a level has a leaf, and
        /// then returns the first leaf. A category with no children is itself the leaf.
        /// </summary>
        private Goodscatslist GetFirstLeafCategoryId(Goodscatslist parentId)
        {
            // Example: root 10 has non-leaf children 11 and 12, and 11 has non-leaf 14 and leaf
            // 13. The walk requests 10, then 11, and returns 13.
            var currentLevelCategories = GetCategoriesAtParentLevel(parentId.catId);
            if (currentLevelCategories.Count == 0)
                return parentId;

            var leafCategories = currentLevelCategories.Where(x => x.leaf).ToArray();
            if (leafCategories.Length > 0)
            {
                return leafCategories[0];
            }
            else
            {
                return GetFirstLeafCategoryId(currentLevelCategories[0]);
            }
        }

        private List<Goodscatslist> GetCategoriesAtParentLevel(long parentCatId)
        {
            var requestResult = ExecuteOpenApiRequest<GetProductCategoryResponse.Result>("bg.local.goods.cats.get",
                new Tuple<string, object>("parentCatId", parentCatId),
                new Tuple<string, object>("language", "pl")
            );

            // A null result or a null list counts as no children, which makes
            // GetFirstLeafCategoryId treat the parent as the leaf.
            return requestResult?.goodsCatsList?.ToList() ?? new List<Goodscatslist>();
        }

        /// <summary>
        /// Creates products one by one after two batch requests. The first checks all non-blank
        /// symbols against existing SKUs. The second lists the freight templates, and the first
        /// template is used for every product.
        /// </summary>
        public CommandResults CreateProducts(List<Product> products)
        {
            var productsCreateResult = new CommandResults();

            // Symbols are trimmed here. ValidateProduct trims the same way, so its lookup matches
            // the check result.
            var productSymbols = products.Where(x => !string.IsNullOrWhiteSpace(x.symbol)).Select(x => x.symbol.Trim()).ToArray();

            var isExistResult = ExecuteOpenApiRequest<SkuCodeCheckResponse.Result>("bg.local.goods.sku.out.sn.check", new Tuple<string, object>("outSkuSnList", productSymbols));

            // First throws when no template exists. This is outside the per-product try, so the
            // whole call fails and returns no results.
            var templateList = GetCostTeplateList().First();

            // The shipment limit of 2 days and fulfilment type 1 apply to every product in the
            // batch.
            var goodsServicePromise = new CreateProductPayload.Goodsservicepromise
            {
                costTemplateId = templateList.templateId,
                // fulfillmentType = 1 Order fulfillment type. 1 for return, 2 for replacement, 3 for price cut reimbursement
                shipmentLimitDay = 2,
                fulfillmentType = 1, // return
            };


            foreach (var erpProduct in products)
            {
                var result = new CommandResult { id = erpProduct.local_id.Value, success = true };

                try
                {
                    // Validation runs before any category, attribute or image request, so a
                    // rejected product costs only the vocabulary check.
                    var storeProductSymbol = ValidateProduct(isExistResult.resultList, erpProduct);
                    // The product's category may be a non-leaf. The first leaf beneath it is used;
                    // a category that is already a leaf is used as it is.
                    var firstLeafCategory = GetFirstLeafCategoryId(erpProduct.categories[0]);
                    var firstLeafCategoryId = firstLeafCategory.catId;

                    // Only required attributes get values, and these are placeholders chosen by
                    // control type, not data from the ERP product.
                    var categoryAttributes = GetCategoryAttributes(firstLeafCategoryId);
                    var productAttributesPayload = CreateAddProductAttributesPayloadRequest(categoryAttributes, firstLeafCategoryId); // override payload with default values for missing attributes

                    var productSpecificationDetailsPayload = CreateProductSpecificationDetailsPayload(firstLeafCategoryId);
                    // Images are uploaded only after the attributes and specifications are
                    // resolved, so a failure in those steps uploads nothing.
                    var imageUrls = CreateImages(erpProduct, firstLeafCategory);
                    var skuListPayload = CreateSkuListPayload(storeProductSymbol, erpProduct, productSpecificationDetailsPayload, imageUrls);

                    var goodsBasicPayload = new CreateProductPayload.Goodsbasic
                    {
                        goodsName = erpProduct.name,
                        goodsDesc = erpProduct.description,
                        catId = firstLeafCategoryId,
                    };

                    // On success the message carries the new goods id and the result stays marked
                    // successful.
                    var response = AddProductRequest(productAttributesPayload, skuListPayload, goodsServicePromise, goodsBasicPayload);

                    result.message = $"Goods Id: {response.goodsId}";
                }
                catch (Exception e)
                {
                    result.success = false; // jeżeli wystąpił jakiś błąd to blokujemy update
                    result.message = e.Message;
                }
                finally
                {
                    productsCreateResult.Results.Add(result);
                }
            }

            return productsCreateResult;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws; on success the trimmed symbol
        /// is returned. The quantity must be a positive whole number, and the unit must contain the
        /// configured unit name, ignoring case. For example, unit "szt." with configured "szt"
        /// passes, while a quantity of 2.5 fails.
        /// </summary>
        private string ValidateProduct(SkuCodeCheckResponse.Resultlist[] isExistCheckResult, Product erpProduct)
        {
            if (erpProduct.quantity == null || erpProduct.quantity == 0) // Required product quantity greater than 0
            {
                throw new Exception("Wymagana ilość produktu wieksza niż 0");
            }

            if (HasDecimalPlaces(erpProduct.quantity.Value) || !erpProduct.unit.ToLower().Contains(_context.product_unit_name.ToLower())) // Requested quantity of products specified in pieces
            {
                throw new Exception("Wymagana ilość produktu podana w jednostce szt.");
            }

            if (string.IsNullOrWhiteSpace(erpProduct.symbol))
            {
                throw new Exception("Pusty symbol produktu");
            }

            var symbol = erpProduct.symbol.Trim();
            // First throws if the symbol is missing from the check result; CreateProducts records
            // this as a failed product.
            var symbolCheckResult = isExistCheckResult.First(x => x.outSkuSn == symbol);

            if (symbolCheckResult.isDuplicate)
            {
                throw new Exception($"Produkt o symbolu {symbol} już istnieje, jest używany przez goodsId: {symbolCheckResult.duplicateGoodsId}");
            }

            if (erpProduct.images == null || erpProduct.images.Count == 0)
            {
                throw new Exception("Wymagane przynajmiej jedno zdjęcie produktu.");
            }

            // FirstOrDefault gives 0 for an empty list, so an empty category list and a category
            // id of 0 are rejected alike.
            if (erpProduct.categories.FirstOrDefault() == 0)
            {
                throw new Exception("Brak Id kategorii");
            }

            // The remote vocabulary check comes last, after all the local checks have passed.
            ApiValidateProductNameAndDesc(erpProduct.name, erpProduct.description);

            return symbol;
        }

        /// <summary>
        /// Reads width, height and depth from a "dimensions" object in the extended-properties
        /// JSON. Without the JSON or that key, every side defaults to 1 and the unit is set to cm;
        /// the unit is set only for these defaults.
        /// </summary>
        private static Dimensions GetDimensions(Product erpProduct)
        {
            Dimensions dimensions = null;

            if (!string.IsNullOrEmpty(erpProduct.ExtendedProperties_Json))
            {
                var productProperties = JsonConvert.DeserializeObject<JObject>(erpProduct.ExtendedProperties_Json);

                if (productProperties.ContainsKey("dimensions"))
                {
                    dimensions = new Dimensions
                    {
                        width = productProperties["dimensions"].Value<decimal>("width"),
                        height = productProperties["dimensions"].Value<decimal>("height"),
                        depth = productProperties["dimensions"].Value<decimal>("depth"),
                    };
                }
                    
            }

            if(dimensions == null)
            {
                dimensions = new Dimensions
                {
                    depth = 1,
                    height = 1,
                    width = 1,
                    unit = Dimensions.Unit.cm,
                };
            }

            return dimensions;
        }

        /// <summary>
        /// Example: 3.0 gives false and 3.2 gives true. Floor rounds negatives down, so -1.5 also
        /// gives true.
        /// </summary>
        public static bool HasDecimalPlaces(decimal value)
        {
            return value != Math.Floor(value);
        }

        /// <summary>
        /// On checkResult "FAILED", builds one message from every fail reason and throws it. Each
        /// reason adds its item, a colon, then its "type: warning" entries joined by commas, each
        /// ending in a newline. Any other checkResult value passes.
        /// </summary>
        private void ApiValidateProductNameAndDesc(string name, string description)
        {
            var requestResult = ExecuteOpenApiRequest<BeforeAddProductValidationResponse.Result>("temu.local.goods.illegal.vocabulary.check",
                new Tuple<string, object>("goodsDesc", description),
                new Tuple<string, object>("goodsName", name)
            );

            if(requestResult.checkResult == "FAILED")
            {
                string message = "";

                foreach(var failReason in requestResult.failReasonList)
                {
                    string warnings = string.Join(", ", failReason.violationWarningContentList.Select(y => y.violationType + ": " + y.warning + " " + Environment.NewLine));
                    message += failReason.violationItem + ": " + warnings;
                }

                throw new Exception(message);
            }
        }

        /// <summary>
        /// Sends the create request in Polish with the four prepared parts and returns the result
        /// part as it is.
        /// </summary>
        private Temu.Model.Product.Response.AddProductResponse.Result AddProductRequest(AttributePayload[] productAtttributesPayload,
                                                                                    SkuListItemPayload[] skuListPayload,
                                                                                    CreateProductPayload.Goodsservicepromise goodsServicePromise,
                                                                                    CreateProductPayload.Goodsbasic goodsBasic
                                                                                    )
        {
            var requestResult = ExecuteOpenApiRequest<Temu.Model.Product.Response.AddProductResponse.Result>("temu.local.goods.v2.add",
                new Tuple<string, object>("language", "pl"),
                new Tuple<string, object>("goodsBasic", goodsBasic),
                new Tuple<string, object>("goodsServicePromise", goodsServicePromise),
                new Tuple<string, object>("goodsProperty", productAtttributesPayload),
                new Tuple<string, object>("skuList", skuListPayload)
            );

            return requestResult;
        }

        /// <summary>
        /// Sends only the base credential fields, with no extra parameters.
        /// </summary>
        private GetCostTemplateListResult.Templatelist[] GetCostTeplateList()
        {
            var requestResult = ExecuteOpenApiRequest<GetCostTemplateListResult.Result>("bg.freight.template.list.query"); // empty request
            return requestResult.templateList;
        }

        /// <summary>
        /// Reads every SKU in the store, 100 per page, and rebuilds the symbol cache from them.
        /// With a total of 250 it requests pages 1, 2 and 3, stopping when 100 times the page
        /// number reaches the total.
        /// </summary>
        public List<ProductListItem> GetProductListItems()
        {
            var storeSkuResponse = new List<Temu.Model.Product.GetProductAndVariantResponse.Skulist>();

            int page_limit = 100;
            int pageNumber = 1;
            while (true)
            {
                // A null id list means no id filter; GetProducts sends it as an empty list.
                var response = GetProducts(null, page_limit, pageNumber);

                storeSkuResponse.AddRange(response.skuList);

                // jeżeli ilość wszystkich elementów dostępnych na serwerze mniejsza niż ilość aktualnie pobranych ze wszystkich stron to kończymy
                if (response.total <= (page_limit * pageNumber) || response.pageNo == null)
                {
                    break;
                }

                pageNumber++;
            }

            return ConvertStoreProductResponseToProductListItem(storeSkuResponse);
        }

        /// <summary>
        /// Fetches full products for the given SKU ids, paging like GetProductListItems. The holder
        /// for goods details is declared inside the page loop, so a goods whose SKUs span two pages
        /// is fetched again on the second page. Per-SKU failures become LineErrors and do not stop
        /// the listing.
        /// </summary>
        public GetProductsCommandResult GetProducts(List<long> storeSkuIds, bool include_descriptions, bool include_images)
        {
            var erpProductsResult = new List<Product>();
            var listErrors = new List<LineError>();

            int page_limit = 100; // default 100
            int pageNumber = 1;

            while (true)
            {
                var response = GetProducts(storeSkuIds, page_limit, pageNumber);
                Temu.Model.Product.GetProductDetailsResponse.Result lastStoreProductDetails = null;

                foreach (var item in response.skuList)
                {
                    try
                    {
                        // dla skuIds z poprzedniej iteracji nie potrzebujemy pobierać ponownie detali produktu, chyba że to nowy produkt
                        if (lastStoreProductDetails == null || lastStoreProductDetails.goodsId != item.goodsId)
                        {
                            lastStoreProductDetails = GetStoreGoodsDetails(item.goodsId);
                        }

                        var erpProduct = ConvertStoreProductToErpProduct(include_descriptions, include_images, lastStoreProductDetails, item);

                        erpProductsResult.Add(erpProduct);
                    }
                    catch (Exception ex)
                    {
                        var error = new LineError
                        {
                            id = item.skuId,
                            error = ex.Message,
                            inner_exception = ex,
                        };

                        listErrors.Add(error);
                    }
                }

                if (response.total <= (page_limit * pageNumber) || response.pageNo == null)
                {
                    break;
                }

                pageNumber++;
            }

            // filter only errors not in results
            var missingIds = storeSkuIds.Except(erpProductsResult.Select(x => x.id.Value)).Except(listErrors.Select(e => e.id));

            // Any requested id that produced neither a product nor an error gets a generic error.
            // For example, a request for 1, 2 and 3 that returns product 1 and an error for 2 adds
            // an error for 3.
            if (missingIds.Any())
            {
                listErrors.AddRange(
                    missingIds.Select(i => new LineError
                    {
                        id = i,
                        error = $"Nie udało się pobrać produktu o podanym ID"
                    })
                );
            }

            var result = new GetProductsCommandResult()
            {
                Products = erpProductsResult,
                Errors = listErrors,
            };

            return result;
        }

        /// <summary>
        /// Converts one SKU, taking the images, EAN, category and description from the goods
        /// details. The SKU must appear in the details' skuList, otherwise First throws and the
        /// caller records a LineError.
        /// </summary>
        private Product ConvertStoreProductToErpProduct(bool include_descriptions, bool include_images, Temu.Model.Product.GetProductDetailsResponse.Result lastStoreProductDetails, Temu.Model.Product.GetProductAndVariantResponse.Skulist storeProduct)
        {
            var storeSku = lastStoreProductDetails.skuList.Where(x => x.skuId == storeProduct.skuId).First(); 

            // The store price is treated as gross. The VAT rate comes from configuration, and the
            // net price is derived with 2 decimals.
            var fixedVat = new Price
            {
                price_gross = storeProduct.price,
                currency = storeProduct.currency,
                vat_rate = _context.DefaultVatRate // nie pobiera tego z API
            };
            fixedVat.FromGrossToNet(2);

            var erpProduct = new Product()
            {
                id = storeProduct.skuId,
                symbol = storeProduct.skuSn,
                name = storeProduct.goodsName,
                Price = fixedVat,
                quantity = storeProduct.stock,
                categories = new List<int> { (int)lastStoreProductDetails.catId },
            };

            if (storeSku.externalProductType != null && storeSku.externalProductType == ExternalProductIdType.EAN)
            {
                erpProduct.ean = storeSku.externalProductId;
            }

            // The weight is kept only when its text parses as a decimal under the current culture.
            if (storeProduct.weightInfo != null && decimal.TryParse(storeProduct.weightInfo.weight, out decimal weight))
            {
                erpProduct.weight = weight;
            }

            if (include_descriptions)
            {
                erpProduct.description = lastStoreProductDetails.goodsDesc;
            }

            if (include_images)
            {
                erpProduct.image_urls = storeSku.images.ToList();
            }

            // When a goods has more than one SKU, every SKU of it becomes a variant. The model is
            // the first SKU's outSkuSn, so all variants share it, and each variant's specName is
            // appended to its name.
            var variation = lastStoreProductDetails.skuList.Length > 1;

            if (variation)
            {
                erpProduct.model = lastStoreProductDetails.skuList[0].outSkuSn;
                erpProduct.is_variant = true;

                erpProduct.name += " " + storeProduct.specName;
            }

            return erpProduct;
        }

        /// <summary>
        /// Builds the flat list and the symbol cache together, and drops SKUs with a blank skuSn
        /// from both. Grouping by goodsId decides variants. For example, a goods with 3 SKUs gives
        /// 3 items marked is_variant. Each is named with the first SKU's goodsName plus its own
        /// specName, and each has its model set to the first SKU's symbol.
        /// </summary>
        private List<ProductListItem> ConvertStoreProductResponseToProductListItem(List<Temu.Model.Product.GetProductAndVariantResponse.Skulist> skuList)
        {
            var result = new List<ProductListItem>();
            // The cache is rebuilt from scratch on each listing. If a later duplicate
            // exception is thrown, the cache is left only partly filled.
            _productCacheSymbolVsStoreProduct.Clear();

            if (skuList == null || skuList.Count == 0)
            {
                return result;
            }

            var productListByGoodIdGroups = skuList.Where(x => !string.IsNullOrWhiteSpace(x.skuSn)).GroupBy(x => x.goodsId).ToDictionary(x => x.Key, x => x.ToArray());

            var productListSymbols = new HashSet<string>();

            foreach (var productVariantGroup in productListByGoodIdGroups)
            {
                foreach (var productVariant in productVariantGroup.Value)
                {
                    var productListItem = new ProductListItem()
                    {
                        id = productVariant.skuId,
                        symbol = productVariant.skuSn,
                        is_variant = productVariantGroup.Value.Length > 1,
                        name = productVariantGroup.Value[0].goodsName
                    };

                    if (productListItem.is_variant)
                    {
                        productListItem.name += " " + productVariant.specName;
                        productListItem.model = productVariantGroup.Value[0].skuSn; // symbol produktu odpowiadającego za całą kolekcję
                    }

                    // Both flags are true when the symbol is already present: the first in the
                    // cache, the second in this call's set.
                    var notContainsInCache = _productCacheSymbolVsStoreProduct.ContainsKey(productListItem.symbol);
                    var notContainsInmemory = productListSymbols.Contains(productListItem.symbol);

                    // productListSymbols is filled only in this branch. Without the setting, only
                    // the cache check can lead to the exception below. With the setting, both SKUs
                    // still appear in the returned list, while the cache keeps only one entry per
                    // symbol.
                    if (_context.products_list_ignore_duplicates && (notContainsInCache || notContainsInmemory))
                    {
                        // zawsze bierzemy ostatni

                        if(notContainsInCache)
                        {
                            _productCacheSymbolVsStoreProduct.Remove(productListItem.symbol);
                        }

                        if (!notContainsInmemory)
                        {
                            productListSymbols.Add(productListItem.symbol);
                        }
                    }
                    else if (notContainsInCache || notContainsInmemory)
                    {
                        throw new Exception("W sklepie jest wiecej niż 1 produkt o symbolu " + productListItem.symbol);
                    }

                    var cacheDto = new StoreProductCacheDto
                    {
                        GoodsId = productVariant.goodsId,
                        SkuId = productVariant.skuId,
                        Symbol = productVariant.skuSn
                    };

                    // Add cannot collide here, because an earlier entry was either removed just
                    // above or has already caused a throw.
                    _productCacheSymbolVsStoreProduct.Add(productListItem.symbol, cacheDto);
                    result.Add(productListItem);
                }
            }

            return result;
        }

        /// <summary>
        /// Requests one page of SKUs in any status. A null id list is sent as an empty list, which
        /// the listing uses to mean all SKUs.
        /// </summary>
        private Temu.Model.Product.GetProductAndVariantResponse.Result GetProducts(List<long> storeSkuIds, int page_limit, int pageNumber)
        {
            var productsListPayload = new List<Tuple<string, object>>
            {
                new Tuple<string, object>("pageNo", pageNumber),
                new Tuple<string, object>("skuStatusFilterType", 7), // 7 - all skus status
                new Tuple<string, object>("skuIdList", storeSkuIds ?? new List<long>()),
                new Tuple<string, object>("pageSize", page_limit),
            };

            return ExecuteOpenApiRequest<Temu.Model.Product.GetProductAndVariantResponse.Result>("bg.local.goods.sku.list.query", productsListPayload.ToArray());
        }

        private GetProductDetailsResponse.Result GetStoreGoodsDetails(long goodsId)
        {
            var response = ExecuteOpenApiRequest<GetProductDetailsResponse.Result>("bg.local.goods.detail.query",
                new Tuple<string, object>("goodsId", goodsId)
            );

            return response;
        }

        /// <summary>
        /// Keeps the context for credentials and settings and builds the REST client from the same
        /// context.
        /// </summary>
        public TemuClient(Context context)
        {
            _context = context;
            _restClient = new REST.RestClient(context);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Rebuilds the REST client and queries access-token info. The response is not used; a
        /// failed call throws from ExecuteOpenApiRequest, and that exception is what the caller
        /// sees.
        /// </summary>
        internal void Test()
        {
            _restClient = new RestClient(_context); // odświerzamy po tokenach i ewentualnie zmienimy subdomena
            var info = ExecuteOpenApiRequest<AccessTokenInfoResult>("bg.open.accesstoken.info.get", System.Array.Empty<Tuple<string, object>>()); //empty request
        }

        /// <summary>
        /// Every Open API call follows the same order: base fields and parameters, then the
        /// endpoint, then the timestamp, and the signature last, made with app_secret once the
        /// other fields are in place. The JSON is read as an OpenApiResponse wrapper. On success
        /// only its result part is returned; otherwise errorCode and errorMsg go into the
        /// exception.
        /// </summary>
        private RequestResult ExecuteOpenApiRequest<RequestResult>(string endpoint, params Tuple<string, object>[] requestParams)
        {
            var requestData = GetRequestBase(requestParams);

            EndpointService.AddEndpoint(requestData, endpoint);
            RequestTimestapService.AddRequestTimestamp(requestData);
            SignService.AddSignToRequestDictionary(requestData, _context.app_secret);

            var requestResultJson = _restClient.PostOpenApiCommand(requestData);
            var requestResult = JsonConvert.DeserializeObject<OpenApiResponse<RequestResult>>(requestResultJson);

            if (!requestResult.success)
            {
                throw new Exception($"Błąd Api Temu, kod: {requestResult.errorCode}, wiadomość: {requestResult.errorMsg}");
            }

            return requestResult.result;
        }

        /// <summary>
        /// Used for plain API paths. No base fields, endpoint, timestamp or signature are added
        /// here, and the response type must derive from ApiResponseBase so its success and error
        /// fields can be checked.
        /// </summary>
        private RequestResult ExecuteApiRequest<RequestResult>(string endpoint, Dictionary<string, object> data, bool multipartData = false) where RequestResult: Temu.Model.ApiResponseBase
        {
            var requestResultJson = _restClient.PostApiCommand(endpoint, data, multipartData);
            var requestResult = JsonConvert.DeserializeObject<RequestResult>(requestResultJson);

            if (!requestResult.success)
            {
                throw new Exception($"Błąd Api Temu, kod: {requestResult.error_code}, wiadomość: {requestResult.error_msg}");
            }

            return requestResult;
        }

        /// <summary>
        /// Starts with app_secret, app_key, auth_code as access_token, and the JSON data type, then
        /// copies the parameters in order. A parameter whose key already exists overwrites the
        /// earlier value, including the base fields.
        /// </summary>
        private Dictionary<string, object> GetRequestBase(params Tuple<string, object>[] requestParams)
        {
            var data = new Dictionary<string, object>
            {
                { "app_secret", _context.app_secret },
                { "app_key", _context.app_key },
                { "access_token", _context.auth_code },
                { "data_type", "JSON" },
            };

            if (requestParams.Length == 0)
            {
                return data;
            }

            foreach (var param in requestParams)
            {
                data[param.Item1] = param.Item2;
            }

            return data;
        }

        /// <summary>
        /// The status options come from the OrderStatus enum, not from the API.
        /// </summary>
        public List<IdNamePair> GetOrderStatuses() => EnumExtensions.GetOptionsWithLabels(typeof(OrderStatus)).ToList();

        /// <summary>
        /// Lists orders for each requested status name in turn. Each status is paged 100 at a time
        /// into a temporary list, which is appended once its pages end. Null or empty statuses give
        /// an empty list, and a limit of 0 or less means no limit.
        /// </summary>
        public List<OrderListItem> GetOrderList(List<string> order_statuses, int limit)
        {
            var orderResult = new List<OrderListItem>();

            if (order_statuses == null || order_statuses.Count == 0)
            {
                return orderResult;
            }

            var page_limit = 100; // max is 100

            foreach (var order_status in order_statuses)
            {
                var pageNumber = 1;
                List<OrderListItem> tempOrders = new List<OrderListItem>();

                // Enum.Parse ignores case and also accepts numeric text. An unknown name throws
                // ArgumentException and ends the call.
                var orderStatusId = (int)System.Enum.Parse(typeof(OrderStatus), order_status, true);

                while (true)
                {
                    var response = GetOrderListRequest(page_limit, pageNumber, orderStatusId);

                    foreach (var order in response.pageItems)
                    {
                        var sub_id = order.parentOrderMap.parentOrderSn;

                        // The id is a hash of the parent order number, computed the same way as
                        // Order.id in GetOrderBySubId. The order time is read as Unix seconds and
                        // only its UTC date is kept. Currency and customer are fixed placeholders
                        // here.
                        var orderListItem = new OrderListItem
                        {
                            id = Order.ComputeSubIdHashCode(sub_id).ToString(),
                            sub_id = sub_id,
                            date = DateTimeOffset.FromUnixTimeSeconds( order.parentOrderMap.parentOrderTime ).Date,
                            currency = "PLN",
                            total = 0, // not provided, order positions required: not present here but later in order details
                            customer_name = "-",
                            Status = MapOrderStatusIdVsName(order.parentOrderMap.parentOrderStatus)
                        };

                        tempOrders.Add(orderListItem);
                    }

                    // A status's paging continues while totalItemNum is at least 100 and the page
                    // just read had items. For example, with a total of 230, pages are requested
                    // until one comes back with no items.
                    var goToNextPage = response.totalItemNum != 0 && response.totalItemNum >= page_limit && response.pageItems.Length > 0;

                    // reachedLimit counts only orders from statuses already finished, because
                    // tempOrders is added after this loop.
                    var reachedLimit = limit > 0 && orderResult.Count >= limit;

                    if (goToNextPage && !reachedLimit)
                    {
                        pageNumber++;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                orderResult.AddRange(tempOrders);

                // Once the limit is met, the remaining statuses are not read, and the final Take
                // trims any excess.
                if (limit > 0 && orderResult.Count >= limit)
                {
                    break;
                }
            }

            if (limit > 0)
            {
                // Take keeps the earliest entries, so statuses listed first take priority.
                orderResult = orderResult.Take(limit).ToList();
            }

            return orderResult;
        }

        /// <summary>
        /// Builds one full order from three requests: details, customer (which can add a
        /// shipping-info request) and amounts.
        /// </summary>
        public Order GetOrderBySubId(string id)
        {
            var response = GetOrderDetails(id);
            var orderCustomer = GetOrderCustomer(id, response);
            var orderPricing = GetOrderPriceDetails(id);

            // sub_id is taken from the amount response, not from the id passed in.
            var sub_id = orderPricing.parentOrderMap.parentOrderSn;
            var pricingData = orderPricing.parentOrderMap;

            // Money comes from the amount response and is converted to main units in the base
            // total's currency. The same Customer object is used for shipping and payment, and COD
            // is set only when orderPaymentType is exactly "COD". An invoice is wanted only when
            // the customer has a VAT id, which GetOrderCustomer sets only for non-standard
            // shipping.
            var orderResult = new Order
            {
                id = Order.ComputeSubIdHashCode(sub_id),
                sub_id = sub_id,
                currency = pricingData.basePriceTotal.currency,
                total = CurrencyConverter.ToMainUnit(pricingData.basePriceTotal.currency, pricingData.customerPaid.amount),
                date = DateTimeOffset.FromUnixTimeSeconds(response.parentOrderMap.parentOrderTime).Date,
                CustomerShipping = orderCustomer,
                CustomerPayment = orderCustomer,
                Positions = GetOrderPositions(response.orderList, orderPricing),
                COD = response.parentOrderMap.orderPaymentType == "COD",
                Status = MapOrderStatusIdVsName(response.parentOrderMap.parentOrderStatus),
                total_discount = CurrencyConverter.ToMainUnit(pricingData.basePriceTotal.currency, pricingData.totalDiscount.amount),
                want_invoice = !string.IsNullOrWhiteSpace(orderCustomer.vat_id)
            };

            return orderResult;
        }

        /// <summary>
        /// For each sub-order, matches its pricing by orderSn. For every product entry it adds a
        /// product line followed by a shipping line, so a sub-order with two product entries gives
        /// four positions with the shipping repeated. A missing pricing entry makes First throw,
        /// which fails the whole order.
        /// </summary>
        private List<OrderPosition> GetOrderPositions(OrderDetailsList[] orderList, GetOrderPriceDetailsResponse priceResponse)
        {
            var orderPositions = new List<OrderPosition>();

            foreach (var orderItem in orderList)
            {
                var orderPrice = priceResponse.orderList.First(x => x.orderSn == orderItem.orderSn);

                // productList = positions
                foreach (var item in orderItem.productList)
                {
                    // Name comes from the sub-order's goodsName, symbol from extCode and quantity
                    // from soldFactor. Gross is the sub-order's retailPriceTotalTaxIncl in main
                    // units, and VAT comes from productTaxRate.
                    var orderProduct = new OrderPosition
                    {
                        name = orderItem.goodsName,
                        symbol = item.extCode,
                        quantity = item.soldFactor,
                        Price = new Price
                        {
                            currency = orderPrice.basePrice.currency,
                            price_gross = CurrencyConverter.ToMainUnit(orderPrice.basePrice.currency, orderPrice.retailPriceTotalTaxIncl.amount), // brutto
                            vat_rate = TaxHelper.GetVatRate(orderPrice.productTaxRate),
                        }
                    };

                    // Net is derived from the gross price and the VAT rate, with 2 decimals.
                    orderProduct.Price.FromGrossToNet(2);

                    orderPositions.Add(orderProduct);

                    // shipping
                    var shippingAmount = new OrderPosition
                    {
                        name = "Dostawa",
                        quantity = 1,
                        type = OrderPosition.PositionType.Shipping, 
                        Price = new Price
                        { 
                            currency = orderPrice.shipAmountTotalTaxIncl.currency,

                            price_gross = CurrencyConverter.ToMainUnit(
                                orderPrice.shipAmountTotalTaxIncl.currency, 
                                orderPrice.shipAmountTotalTaxIncl.amount
                            ),

                            vat_rate = TaxHelper.GetVatRate(orderPrice.shipTaxRate)
                        }
                    };

                    // The shipping line has quantity 1, gross from shipAmountTotalTaxIncl and VAT
                    // from shipTaxRate, and its net is derived the same way.
                    shippingAmount.Price.FromGrossToNet(2);

                    orderPositions.Add(shippingAmount);

                }
            }

            return orderPositions;
        }

        /// <summary>
        /// id is the enum's numeric value as text and name is its identifier. GetOrderList's
        /// case-insensitive Enum.Parse accepts either form back.
        /// </summary>
        private IdNamePair MapOrderStatusIdVsName(OrderStatus orderStatus)
        {
            var result = new IdNamePair();
            result.id = $"{(int)orderStatus}";
            result.name = orderStatus.ToString();
            return result;
        }

        private Temu.Model.Order.GetOrderPriceDetailsResponse GetOrderPriceDetails(string id)
        {
            var requestResult = ExecuteOpenApiRequest<Temu.Model.Order.GetOrderPriceDetailsResponse>("bg.order.amount.query",
                new Tuple<string, object>("parentOrderSn", id)
            );

            return requestResult;
        }

        private Temu.Model.Order.GetOrderDetailsResponse GetOrderDetails(string id)
        {
            var requestResult = ExecuteOpenApiRequest<Temu.Model.Order.GetOrderDetailsResponse>("bg.order.detail.v2.get",
                new Tuple<string, object>("parentOrderSn", id)
            );

            return requestResult;
        }

        /// <summary>
        /// The status is sent as its numeric enum value, with the page number and size.
        /// </summary>
        private GetOrderListResult GetOrderListRequest(int page_limit, int pageNumber, int orderStatusId)
        {
            var requestResult = ExecuteOpenApiRequest<GetOrderListResult>("bg.order.list.v2.get",
                new Tuple<string, object>("pageNumber", pageNumber),
                new Tuple<string, object>("pageSize", page_limit),
                new Tuple<string, object>("parentOrderStatus", orderStatusId)
            );

            return requestResult;
        }

        /// <summary>
        /// sub_id is inserted into the query string without escaping.
        /// </summary>
        public string GetOrderUrl(string sub_id)
        {
            return $"https://seller-eu.temu.com/order-detail.html?parent_order_sn={sub_id}";
        }

        /// <summary>
        /// Keeps only required attributes; optional ones are not sent at all.
        /// </summary>
        private AttributePayload[] CreateAddProductAttributesPayloadRequest(GetProductCategoryAttributeResponse.Attributelist[] categoryAttributes, long firstLeafCategoryId)
        {
            var requiredCategoryAttributes = categoryAttributes.Where(x => x.required).ToArray();

            return CreateAddProductAttributesPayload(requiredCategoryAttributes, firstLeafCategoryId).ToArray();
        }

        /// <summary>
        /// Fills each required attribute according to its control type. Selection types take the
        /// first value of the first value group, and InputAndSelectionRequired gets both a typed
        /// value and that vid. Date types use today's local date, either once or twice separated by
        /// a comma. Any other control type sends only refPid.
        /// </summary>
        private List<AttributePayload> CreateAddProductAttributesPayload(GetProductCategoryAttributeResponse.Attributelist[] requiredCategoryAttributes, long firstLeafCategoryId)
        {
            var attributeList = new List<AttributePayload>();

            foreach (var requiredCategoryAttribute in requiredCategoryAttributes)
            {
                var productAttributePayload = new AttributePayload
                {
                    refPid = requiredCategoryAttribute.refPid
                };

                switch (requiredCategoryAttribute.attributeRules.controlType)
                {
                    case AttributeInputMode.InputOnly:
                        SetDefaultMaualInputAttribute(productAttributePayload, requiredCategoryAttribute, firstLeafCategoryId);
                        break;
                    case AttributeInputMode.SelectionOnly:
                        productAttributePayload.vid = requiredCategoryAttribute.attributeValueDetail[0].attributeValueList[0].vid;
                        break;
                    case AttributeInputMode.SingleDate:
                        productAttributePayload.value = $"{DateTime.Now:yyyy-MM-dd}";
                        break;
                    case AttributeInputMode.DateRange:
                        productAttributePayload.value = $"{DateTime.Now:yyyy-MM-dd},{DateTime.Now:yyyy-MM-dd}";
                        break;
                    case AttributeInputMode.SingleMonth:
                        productAttributePayload.value = $"{DateTime.Now:yyyy-MM}";
                        break;
                    case AttributeInputMode.MonthRange:
                        productAttributePayload.value = $"{DateTime.Now:yyyy-MM},{DateTime.Now:yyyy-MM}";
                        break;
                    case AttributeInputMode.InputAndSelectionRequired:
                        SetDefaultMaualInputAttribute(productAttributePayload, requiredCategoryAttribute, firstLeafCategoryId);
                        productAttributePayload.vid = requiredCategoryAttribute.attributeValueDetail[0].attributeValueList[0].vid;
                        break;
                    case AttributeInputMode.InputOrSelection:
                        productAttributePayload.vid = requiredCategoryAttribute.attributeValueDetail[0].attributeValueList[0].vid;
                        break;
                }

                attributeList.Add(productAttributePayload);
            }

            return attributeList;
        }

        /// <summary>
        /// Produces a placeholder that meets the minimum. minValue is parsed as an int unless it is
        /// the empty string. For text, the digits 0 to n-1 are concatenated, so a minimum of 3
        /// gives "012" and a minimum of 12 gives "01234567891011". Other types use the minimum
        /// itself, so 5 gives "5". Without a minimum, text gets "0" and other types get "1".
        /// </summary>
        private void SetDefaultMaualInputAttribute(AttributePayload productAttribute, GetProductCategoryAttributeResponse.Attributelist requiredCategoryAttribute, long firstLeafCategoryId)
        {
            var defaultMinLength = 0;

            if(requiredCategoryAttribute.attributeRules.attributeValueRules.minValue != string.Empty)
            {
                defaultMinLength = int.Parse(requiredCategoryAttribute.attributeRules.attributeValueRules.minValue);
            }

            // Fetches the whole category template for each such attribute, so k manual attributes
            // cost k template requests.
            var propertyType = GetAttributeType(firstLeafCategoryId, requiredCategoryAttribute.refPid);

            if (propertyType == GetAttributeTemplateResponse.PropertyValueType.Text)
            {
                if (defaultMinLength > 0)
                {
                    for(int i = 0; i < defaultMinLength; i++)
                    {
                        // value starts as null, and string concatenation treats null as empty, so
                        // the first append gives "0".
                        productAttribute.value += i.ToString();
                    }
                }
                else
                {
                    productAttribute.value = "0";
                }
            }
            else
            {
                if (defaultMinLength > 0) 
                {
                    productAttribute.value += defaultMinLength.ToString();
                }
                else
                {
                    productAttribute.value = "1";
                }
            }
            
            // Always takes the first unit offered for the attribute.
            productAttribute.valueUnitId = requiredCategoryAttribute.attributeValueUnitList[0].valueUnitId;
        }

        /// <summary>
        /// Finds the attribute by refPid in the category template; First throws when the template
        /// has no such property.
        /// </summary>
        private GetAttributeTemplateResponse.PropertyValueType GetAttributeType(long firstLeafCategoryId, int refPid)
        {
            var attributes = ExecuteOpenApiRequest<GetAttributeTemplateResponse.Result>("bg.local.goods.template.get",
                new Tuple<string, object>("catId", firstLeafCategoryId),
                new Tuple<string, object>("language", "pl")
            );

            var attributeData = attributes.templateInfo.goodsProperties.Where(x => x.refPid == refPid).First();

            return attributeData.propertyValueType;
        }

        /// <summary>
        /// Returns every attribute of the category; filtering to the required ones happens in
        /// CreateAddProductAttributesPayloadRequest.
        /// </summary>
        private GetProductCategoryAttributeResponse.Attributelist[] GetCategoryAttributes(long firstLeafCategoryId)
        {
            var requestResult = ExecuteOpenApiRequest<GetProductCategoryAttributeResponse.Result>("temu.local.product.attributes.get",
                new Tuple<string, object>("catId", firstLeafCategoryId),
                new Tuple<string, object>("language", "pl")
            );

            return requestResult.attributeList;
        }

        /// <summary>
        /// Standard shipping fetches the decrypted recipient details and maps them. Any other
        /// shipping method uses the invoice client from configuration, which has only a name, a VAT
        /// id and a country, with no address.
        /// </summary>
        private Customer GetOrderCustomer(string id, Temu.Model.Order.GetOrderDetailsResponse orderDetails)
        {
            Customer customer = null;

            if (orderDetails.parentOrderMap.shippingMethod == DeliveryChannelType.StandardShipping)
            {
                var addressInformation = GetClientDeliveryDetails(id);

                // Each name joins its main and additional parts with a space, so a missing
                // additional part leaves a trailing space. Country comes from region level 1
                // mapped to an ISO code, city from region level 3, and the phone is normalized in
                // the Polish style.
                customer = new Customer
                {
                    first_name = $"{addressInformation.addressExtra.firstName} {addressInformation.addressExtra.additionalFirstName}",
                    last_name = $"{addressInformation.addressExtra.lastName} {addressInformation.addressExtra.additionalLastName}",
                    address = addressInformation.addressLineAll,
                    postcode = addressInformation.postCode,
                    email = addressInformation.mail,
                    country_iso_code = CountryCodeConverter.GetIsoCountryCode(addressInformation.regionName1),
                    city = addressInformation.regionName3,
                    phone = Customer.NormalizePhone(addressInformation.mobile, Customer.NormalizePhoneStyle.PolishStyle),
                    name = addressInformation.receiptName
                };
            }
            else
            {
                customer = new Customer
                {
                    name = _context.temu_as_invoice_client_name,
                    vat_id = _context.temu_as_invoice_client_nip,
                    country_iso_code = _context.temu_as_invoice_client_country_code_iso
                };
            }

            return customer;
        }

        /// <summary>
        /// Returns the decrypted shipping info for one parent order.
        /// </summary>
        private GetOrderShippingInfoResponse GetClientDeliveryDetails(string id)
        {
            var requestResult = ExecuteOpenApiRequest<GetOrderShippingInfoResponse>("bg.order.decryptshippinginfo.get",
                 new Tuple<string, object>("parentOrderSn", id)
            );

            return requestResult;
        }
    }
}
