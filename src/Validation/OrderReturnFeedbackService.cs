/*
 * Sends order-return PDFs to the shop through the broker. Two synchronous entry points build
 * transfer objects, either from sfera or from view-model list items, and block on one async
 * pipeline. That pipeline optionally filters the objects by KSeF realization, has sfera generate
 * the PDFs, and uploads each file through one broker proxy. It then tells sfera which returns
 * uploaded fully and, in a finally block, deletes the generated files. Progress and errors are
 * reported as messages in the returned ServiceCommand rather than thrown.
 */
using Broker.BrokerTypes;
using StringTables;
using SubSync2.BLL.Interfaces;
using SubSync2.BLL.Model.Command;
using SubSync2.BLL.Model.OrderReturn;
using RemoteOrSubId = Broker.BrokerTypes.RemoteOrSubId;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Validation;

/// <summary>
/// Obsługa i wysyłka zwrotów do sklepu
/// </summary>
/// <param name="_loggerService"></param>
/// <param name="_brokerProxyService"></param>
/// <param name="_stringValidator"></param>
internal class OrderReturnFeedbackService(
    ILoggerService _loggerService,
    IBrokerProxyService _brokerProxyService,
    IStringValidator _stringValidator) : IStoreFeedbackDataService
{
    /// <summary>
    /// Wysyłka PDF zwrotów do sklepu
    /// </summary>
    /// <param name="sfera"></param>
    /// <returns></returns>
    public ServiceCommand SendOrderReturnPdfToShop(ISferaOrderReturns sfera)
    {
        var preSendData = sfera.GetDataForSendOrderReturnPdfToStore();
        return SendOrderReturnPdfToShopInternal(preSendData, sfera);
    }

    public ServiceCommand SendOrderReturnPdfToShopByListItem(OrderReturnListItemVm[] items, ISferaOrderReturns sfera)
    {
        // Select is lazy, so a null DocumentId only throws when dtos.ToArray() runs inside
        // Task.Run. The try block in SendOrderReturnPdfToShopInternal then catches it and reports
        // it as a failed result.
        var dtos = items.Select(x => new SendOrderRetrunPdfToStoreDto
        {
            OrderReturnId = x.return_id,
            DocumentName = x.document,
            OrderId = x.order_id,
            DocumentId = x.DocumentId!.Value
        });

        return SendOrderReturnPdfToShopInternal(dtos, sfera);
    }

    /// <summary>
    /// Wewnętrzna synchroniczna metoda startująca asynchroniczną logikę.
    /// </summary>
    private ServiceCommand SendOrderReturnPdfToShopInternal(IEnumerable<SendOrderRetrunPdfToStoreDto> dtos, ISferaOrderReturns sfera)
    {
        var command = new ServiceCommand();

        try
        {
            // Jawnie blokujemy wątek, bo tak wygląda interfejs synchroniczny
            var result = Task.Run(async () =>
                    await SendOrderReturnPdfToShopAsync(dtos.ToArray(), sfera))
                .GetAwaiter()
                .GetResult();

            return result;
        }
        catch (Exception ex)
        {
            _loggerService.Error(ex);
            command.Results.Add(new CommandResult
            {
                message = ex.Message,
                success = false
            });
        }

        return command;
    }

    private async Task<ServiceCommand> SendOrderReturnPdfToShopAsync(SendOrderRetrunPdfToStoreDto[] dtos,
        ISferaOrderReturns sfera)
    {
        var serviceCommand = new ServiceCommand();

        // Filtering may drop items. If nothing is left, only an informational message is returned
        // and no PDFs are generated.
        dtos = await FilterOrderIdsByKsefRealizationAsync(dtos, sfera, serviceCommand);

        if (dtos.Length == 0)
        {
            serviceCommand.ServiceUtilityResults.Add(new CommandResult
            {
                message = StringTable.GetString7()
            });

            return serviceCommand;
        }

        var orderReturnIds = dtos
            .Select(x => x.OrderReturnId)
            .ToArray();

        serviceCommand.ServiceUtilityResults.Add(new()
        {
            message = StringTable.GetString8() +
                      string.Join<RemoteOrSubId>(StringTable.GetString9(), orderReturnIds)
        });

        try
        {
            var pdfs = sfera.GenerujPdfZwrotow(orderReturnIds);

            foreach (var dto in dtos)
            {
                // Each object gets its generated file path, looked up by its own return id.
                dto.PdfPath = pdfs[dto.OrderReturnId];
            }

            var uploadedDtos = new List<SendOrderRetrunPdfToStoreDto>();

            using (var brokerProxy = _brokerProxyService.GetBrokerProxy())
            {
                foreach (var item in dtos)
                {
                    // If an object has no path, an empty byte array is uploaded for it rather than
                    // skipping the item.
                    var pdfContent = Array.Empty<byte>();

                    if (!string.IsNullOrWhiteSpace(item.PdfPath))
                    {
                        pdfContent = File.ReadAllBytes(item.PdfPath);
                    }

                    var result = brokerProxy.AddErpOrderReturnPdfToShopCommand(
                        item.OrderReturnId,
                        item.OrderId,
                        pdfContent,
                        item.DocumentName
                    );

                    serviceCommand.Results.AddRange(result.Results);

                    // All returns true for an empty result list, so an item whose upload returned
                    // no results still counts as uploaded.
                    if (result.Results.All(r => r.success == true))
                    {
                        uploadedDtos.Add(item);
                    }
                }
            }

            // Reached only if no upload call threw. Only ids whose broker results all report
            // success are marked.
            if (uploadedDtos.Count > 0)
            {
                sfera.MarkOrderReturnPdfAsUploadedToStore(uploadedDtos.Select(x => x.OrderReturnId).ToArray());
            }
        }
        finally
        {
            // This runs even when generation or upload throws. Only paths already assigned and
            // still on disk are deleted.
            foreach (var dto in dtos)
            {
                if (!string.IsNullOrWhiteSpace(dto.PdfPath) && new FileInfo(dto.PdfPath).Exists)
                {
                    File.Delete(dto.PdfPath);
                }
            }
        }


        return serviceCommand;
    }

    private async Task<SendOrderRetrunPdfToStoreDto[]> FilterOrderIdsByKsefRealizationAsync(
        SendOrderRetrunPdfToStoreDto[] dtos,
        ISferaOrderReturns sfera, ServiceCommand command)
    {
        // If the validator rejects this string-table entry, KSeF filtering is skipped and every
        // object passes through unchanged.
        if (!_stringValidator.IsValid(StringTable.GetString4()))
            return dtos;

        var possibleIds = dtos.Select(x => x.DocumentId).ToArray();
        var filteredIds = await sfera.FilterDocumentIdsByKsefRealizationAsync(possibleIds);

        // Filtering and the message are triggered only by a change in count. Example: possible ids
        // [1,2,3] with filtered [1,3] drops the object for id 2 and reports 2.
        if (possibleIds.Length != filteredIds.Length)
        {
            dtos = dtos.Where(x => filteredIds.Contains(x.DocumentId)).ToArray();

            // Except yields distinct ids, so a repeated dropped id is listed once.
            var except = string.Join(StringTable.GetString5(), possibleIds.Except(filteredIds));
            command.ServiceUtilityResults.Add(new()
            {
                message = StringTable.GetString6() + except
            });
        }

        return dtos;
    }
}
